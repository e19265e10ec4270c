/*
 * Represents one sales invoice row. It holds identity and customer fields, a set of money amounts
 * each kept both as entered and in base currency, creator and modifier audit fields, and
 * navigation to its items, voucher and fiscal year. Nothing in the class computes or checks
 * totals; each value is whatever the loader or caller assigns.
 */
using System.Collections;
using System.Collections.Generic;


namespace InvoiceOnline
{
    public class Invoice 
    {
        public Invoice()
        {
            // Begins with an empty item set, so items can be added before any are loaded. The set
            // relies on InvoiceItem's default reference equality, so two separate objects with the
            // same InvoiceItemID both stay in it.
            InvoiceItems = new HashSet<InvoiceItem>();
        }

        public int InvoiceId { get; set; } // InvoiceID (Primary key)
        public int? QuotationRef { get; set; } // QuotationRef
        public int CustomerPartyRef { get; set; } // CustomerPartyRef
        public string CustomerRealName { get; set; } // CustomerRealName (length: 500)
        public string CustomerRealName_En { get; set; } // CustomerRealName_En (length: 300)
        public int SaleTypeRef { get; set; } // SaleTypeRef
        public int? PartyAddressRef { get; set; } // PartyAddressRef
        public int Number { get; set; } // Number
        public System.DateTime Date { get; set; } // Date
        public int CurrencyRef { get; set; } // CurrencyRef
        public int SLRef { get; set; } // SLRef
        public int DeliveryLocationRef { get; set; } // DeliveryLocationRef
        public int State { get; set; } // State
        public decimal Price { get; set; } // Price
        public decimal PriceInBaseCurrency { get; set; } // PriceInBaseCurrency
        /// <summary>
        /// Discount, Addition, Tax and Duty are nullable, so a missing amount is null rather than
        /// zero and code that sums them must handle null; NetPriceInBaseCurrency always has a
        /// value.
        /// </summary>
        public decimal? Discount { get; set; } // Discount
        public decimal? DiscountInBaseCurrency { get; set; } // DiscountInBaseCurrency
        public decimal? Addition { get; set; } // Addition
        public decimal? AdditionInBaseCurrency { get; set; } // AdditionInBaseCurrency
        public decimal? Tax { get; set; } // Tax
        public decimal? TaxInBaseCurrency { get; set; } // TaxInBaseCurrency
        public decimal? Duty { get; set; } // Duty
        public decimal? DutyInBaseCurrency { get; set; } // DutyInBaseCurrency
        public decimal NetPriceInBaseCurrency { get; set; } // NetPriceInBaseCurrency
        public decimal Rate { get; set; } // Rate
        public int Version { get; set; } // Version
        public int Creator { get; set; } // Creator
        public System.DateTime CreationDate { get; set; } // CreationDate
        public int LastModifier { get; set; } // LastModifier
        public System.DateTime LastModificationDate { get; set; } // LastModificationDate
        public int FiscalYearRef { get; set; } // FiscalYearRef
        public int? VoucherRef { get; set; } // VoucherRef
        public bool? BaseOnInventoryDelivery { get; set; } // BaseOnInventoryDelivery
        public int? OrderRef { get; set; } // OrderRef
        /// <summary>
        /// The length limits noted beside the string properties are not enforced by this class, so
        /// longer text is accepted here.
        /// </summary>
        public string Agreements { get; set; } // Agreements (length: 1000)
        public bool ShouldControlCustomerCredit { get; set; } // ShouldControlCustomerCredit
        /// <summary>
        /// Guid is held as a string, not as System.Guid, so its format is never checked.
        /// </summary>
        public string Guid { get; set; } // Guid (length: 50)
        public decimal AdditionFactor_VatEffective { get; set; } // AdditionFactor_VatEffective
        public decimal AdditionFactorInBaseCurrency_VatEffective { get; set; } // AdditionFactorInBaseCurrency_VatEffective
        public decimal AdditionFactor_VatIneffective { get; set; } // AdditionFactor_VatIneffective
        public decimal AdditionFactorInBaseCurrency_VatIneffective { get; set; } // AdditionFactorInBaseCurrency_VatIneffective
        public decimal? NetPrice { get; set; } // NetPrice

        // Reverse navigation
        public virtual ICollection<InvoiceItem> InvoiceItems { get; set; } // InvoiceItem.FK_InvoiceItem_Invoice

        // Foreign keys
        public virtual Voucher Voucher { get; set; } // FK_Invoice_Voucher
        /// <summary>
        /// FiscalYearRef is a non-nullable int, whereas VoucherRef is nullable. The navigation
        /// properties are virtual, so a derived type can override them.
        /// </summary>
        public virtual FiscalYear FiscalYear { get; set; } // FK_Invoice_FiscalYear
    }
}
