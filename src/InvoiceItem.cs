/*
 * Represents one line of an invoice. InvoiceRef and the Invoice navigation tie the line to its
 * header, and quantity, fee, several discount breakdowns, additions, tax and duty are each stored
 * as entered and in base currency. A second relation links items to other items of the same class:
 * InvoiceItem2 is the single referenced item, and InvoiceItem1 holds the items that refer back to
 * this one.
 */
using System.Collections;
using System.Collections.Generic;


namespace InvoiceOnline
{
    public class InvoiceItem
    {
        public InvoiceItem()
        {
            // Starts the self-referencing collection empty, so it can be added to without a null
            // check.
            InvoiceItem1 = new HashSet<InvoiceItem>();
        }

        public int InvoiceItemID { get; set; } // InvoiceItemID (Primary key)
        public int InvoiceRef { get; set; } // InvoiceRef
        public int RowID { get; set; } // RowID
        public int ItemRef { get; set; } // ItemRef
        public int? TracingRef { get; set; } // TracingRef
        public int? StockRef { get; set; } // StockRef
        /// <summary>
        /// Quantity, SecondaryQuantity, Fee and Price are set independently; this class derives
        /// none of them from the others.
        /// </summary>
        public decimal Quantity { get; set; } // Quantity
        public decimal? SecondaryQuantity { get; set; } // SecondaryQuantity
        public decimal Fee { get; set; } // Fee
        public decimal Price { get; set; } // Price
        public decimal PriceInBaseCurrency { get; set; } // PriceInBaseCurrency
        /// <summary>
        /// Discount here is non-nullable, unlike Discount on Invoice, so a line with no discount
        /// holds zero while the header may hold null.
        /// </summary>
        public decimal Discount { get; set; } // Discount
        public decimal DiscountInBaseCurrency { get; set; } // DiscountInBaseCurrency
        public decimal PriceInfoDiscountRate { get; set; } // PriceInfoDiscountRate
        public decimal PriceInfoPriceDiscount { get; set; } // PriceInfoPriceDiscount
        public decimal PriceInfoPercentDiscount { get; set; } // PriceInfoPercentDiscount
        public decimal CustomerDiscount { get; set; } // CustomerDiscount
        public decimal CustomerDiscountRate { get; set; } // CustomerDiscountRate
        public decimal? Addition { get; set; } // Addition
        public decimal? AdditionInBaseCurrency { get; set; } // AdditionInBaseCurrency
        public decimal? Tax { get; set; } // Tax
        public decimal? TaxInBaseCurrency { get; set; } // TaxInBaseCurrency
        public decimal? Duty { get; set; } // Duty
        public decimal? DutyInBaseCurrency { get; set; } // DutyInBaseCurrency
        public decimal NetPriceInBaseCurrency { get; set; } // NetPriceInBaseCurrency
        /// <summary>
        /// Rate is nullable on the line but required on Invoice, so code reading a line's rate
        /// needs a null check.
        /// </summary>
        public decimal? Rate { get; set; } // Rate
        public int? QuotationItemRef { get; set; } // QuotationItemRef
        /// <summary>
        /// Description and Description_En are separate values; nothing here fills one from the
        /// other.
        /// </summary>
        public string Description { get; set; } // Description (length: 500)
        public string Description_En { get; set; } // Description_En (length: 500)
        public int? DiscountInvoiceItemRef { get; set; } // DiscountInvoiceItemRef
        public int? ProductPackRef { get; set; } // ProductPackRef
        public decimal? ProductPackQuantity { get; set; } // ProductPackQuantity
        public decimal AggregateAmountDiscountRate { get; set; } // AggregateAmountDiscountRate
        public decimal AggregateAmountPriceDiscount { get; set; } // AggregateAmountPriceDiscount
        public decimal AggregateAmountPercentDiscount { get; set; } // AggregateAmountPercentDiscount
        public int? OrderItemRef { get; set; } // OrderItemRef
        public decimal AdditionFactor_VatEffective { get; set; } // AdditionFactor_VatEffective
        public decimal AdditionFactorInBaseCurrency_VatEffective { get; set; } // AdditionFactorInBaseCurrency_VatEffective
        public decimal AdditionFactor_VatIneffective { get; set; } // AdditionFactor_VatIneffective
        public decimal AdditionFactorInBaseCurrency_VatIneffective { get; set; } // AdditionFactorInBaseCurrency_VatIneffective
        public decimal? NetPrice { get; set; } // NetPrice

        // Foreign keys
        public virtual Invoice Invoice { get; set; } // FK_InvoiceItem_Invoice
        public virtual ICollection<InvoiceItem> InvoiceItem1 { get; set; } // InvoiceItem.FK_InvoiceItem_InvoiceItem
        public virtual InvoiceItem InvoiceItem2 { get; set; } // FK_InvoiceItem_InvoiceItem
    

        
    }
}
