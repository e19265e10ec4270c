namespace InvoiceOnline
{
    /// <summary>
    /// Accounting voucher header (ACC.Voucher); its lines are VoucherItem rows.
    /// </summary>
    public class Voucher
    {
        public int VoucherId { get; set; } // VoucherId (Primary key)
        public int Number { get; set; } // Number
        public int ReferenceNumber { get; set; } // ReferenceNumber
        public System.DateTime Date { get; set; } // Date
        public int State { get; set; } // State
        public int Version { get; set; } // Version
        public int Type { get; set; } // Type
        public int DailyNumber { get; set; } // DailyNumber
        public int Creator { get; set; } // Creator
        public System.DateTime CreationDate { get; set; } // CreationDate
        public int LastModifier { get; set; } // LastModifier
        public System.DateTime LastModificationDate { get; set; } // LastModificationDate
        public int IssuerSystem { get; set; } // IssuerSystem
        public int FiscalYearRef { get; set; } // FiscalYearRef
        public string Description { get; set; } // Description
        public string Description_En { get; set; } // Description_En
    }
}
