namespace InvoiceOnline
{
    /// <summary>
    /// One inquiry attempt against an InvoicePayaneHeader row, holding the returned status and
    /// message.
    /// </summary>
    public class Inquery 
    {
    
        public long Id { get; set; } // Id (Primary key)
        public System.DateTime? RequestDate { get; set; } // RequestDate
        public long? InvoicePayaneHeaderId { get; set; } // InvoicePayaneHeaderId
        public string Status { get; set; } // Status
        public string ResultMessage { get; set; } // ResultMessage (length: 500)
        

   
    }

}
