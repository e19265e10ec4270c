namespace InvoiceOnline
{
    /// <summary>
    /// Generic code/name lookup row, with GeneralType grouping the codes.
    /// </summary>
    public class GeneralTable 
    {
     
        public long GeneralId { get; set; } // GeneralID (Primary key)
        public int GeneralCode { get; set; } // GeneralCode
        public string GeneralName { get; set; } // GeneralName (length: 100)
        public int GeneralType { get; set; } // GeneralType
        public string GeneralDescription { get; set; } // GeneralDescription (length: 100)
      
        
    }

}
