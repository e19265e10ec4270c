namespace InvoiceOnline
{
    /// <summary>
    /// One article row of a sales invoice in the source database; the invoice's own fields repeat
    /// on each of its rows.
    /// </summary>
    public class V_InvoiceArticlesPayane
    {
        public long InvoiceArticleID { get; set; } // InvoiceArticleID (Primary key)
        public long InvoiceID { get; set; } // InvoiceID
        public long InvoiceNo { get; set; } // InvoiceNo
        public System.DateTime? InvoiceDate { get; set; } // InvoiceDate
        public string PersianDate { get; set; } // PersianDate
        public int? InvoiceStatus { get; set; } // InvoiceStatus
        public int? InvoiceTypeID { get; set; } // InvoiceTypeID
        public int? Inty { get; set; } // Inty
        public string CustomerName { get; set; } // CustomerName
        public int? CustomerTypeID { get; set; } // CustomerTypeID
        public string NationalID { get; set; } // NationalID
        public string CustomerSSN { get; set; } // CustomerSSN
        public string CustomerPostalCode { get; set; } // CustomerPostalCode
        public string CustomerBuyAddress { get; set; } // CustomerBuyAddress
        public decimal? NesiehPrice { get; set; } // NesiehPrice
        public string Sstid { get; set; } // Sstid
        public string WHArticleName { get; set; } // WHArticleName
        public string GenArticleCode { get; set; } // GenArticleCode
        public string GenMeasureUnitName { get; set; } // GenMeasureUnitName
        public decimal? GenMeasureConversion { get; set; } // GenMeasureConversion
        public decimal? InvoiceArticlesQty { get; set; } // InvoiceArticlesQty
        public decimal? InvoiceArticlesUnitPrice { get; set; } // InvoiceArticlesUnitPrice
        public decimal? InvoiceArticlesDiscount { get; set; } // InvoiceArticlesDiscount
        public decimal? InvoiceTaxPercent { get; set; } // InvoiceTaxPercent
        public decimal? InvoiceArticleTotalPrice { get; set; } // InvoiceArticleTotalPrice
    }
}
