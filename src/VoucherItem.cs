namespace InvoiceOnline
{
    /// <summary>
    /// One debit or credit line of a voucher (ACC.VoucherItem).
    /// </summary>
    public class VoucherItem
    {
        public int VoucherItemId { get; set; } // VoucherItemId (Primary key)
        public int VoucherRef { get; set; } // VoucherRef
        public int RowNumber { get; set; } // RowNumber
        public int AccountSLRef { get; set; } // AccountSLRef
        public int? DLRef { get; set; } // DLRef
        public decimal Debit { get; set; } // Debit
        public decimal Credit { get; set; } // Credit
        public string IssuerEntityName { get; set; } // IssuerEntityName
        public int IssuerEntityRef { get; set; } // IssuerEntityRef
        public string Description { get; set; } // Description
        public string Description_En { get; set; } // Description_En
        public int Version { get; set; } // Version
    }
}
