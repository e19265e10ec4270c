/*
 * Holds one invoice header as a flat set of mostly nullable values, where null means the value was
 * not supplied, together with the collection of its line-item detail records. The constructor
 * starts that collection empty, so details can be added to a new header straight away. The other
 * members are plain read-write properties with no checks between them.
 */
using System;
using System.Collections.Generic;


namespace InvoiceOnline
{
    public class InvoicePayaneHeader
    {
        /// <summary>
        /// The details property has a public setter, so a caller can still replace the empty set
        /// with null or another collection after construction.
        /// </summary>
        public InvoicePayaneHeader()
        {
            this.InvoicePayaneDetails = new HashSet<InvoicePayaneDetail>();
        }
        /// <summary>
        /// Not nullable, so a header that was never assigned an identifier reports 0 rather than
        /// null.
        /// </summary>
        public long InvoicePayaneHeaderId { get; set; }
        public Nullable<long> InvoiceId { get; set; }
        
        public string InvoiceLastStatus { get; set; }
        public string UId { get; set; }
        public string RefrenceNumber { get; set; }
        public Nullable<long> Indati2m { get; set; }
        public Nullable<long> Indatim { get; set; }
        public Nullable<int> Inty { get; set; }
        public Nullable<int> Ft { get; set; }
        public Nullable<long> Inno { get; set; }
        public string Irtaxid { get; set; }
        public Nullable<int> Setm { get; set; }
        public string Tins { get; set; }
        public Nullable<decimal> Cap { get; set; }
        public string Bid { get; set; }
        public Nullable<decimal> Insp { get; set; }
        public Nullable<decimal> Tvop { get; set; }
        public string Bpc { get; set; }
        public Nullable<int> Dpvb { get; set; }
        public Nullable<decimal> Tax17 { get; set; }
        public string Taxid { get; set; }
        public Nullable<int> Inp { get; set; }
        public string Scc { get; set; }
        public Nullable<int> Ins { get; set; }
        public string Billid { get; set; }
        public Nullable<decimal> Tprdis { get; set; }
        public Nullable<decimal> Tdis { get; set; }
        public Nullable<decimal> Tadis { get; set; }
        public Nullable<decimal> Tvam { get; set; }
        public Nullable<decimal> Todam { get; set; }
        public Nullable<decimal> Tbill { get; set; }
        public Nullable<int> Tob { get; set; }
        public string Tinb { get; set; }
        public string Sbc { get; set; }
        public string Bbc { get; set; }
        public string Bpn { get; set; }
        public Nullable<int> Crn { get; set; }
        public string CustomerSalePostalCode { get; set; }
        public string InvoiceNo { get; set; }
        public Nullable<System.DateTime> InvoiceDate { get; set; }
        public string CustomerBuyPostalCode { get; set; }
        public Nullable<long> RefInvoiceId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerSaleAddress { get; set; }
        public string CustomerBuyAddress { get; set; }
        public Nullable<long> Cdcd { get; set; }
        public Nullable<decimal> Tonw { get; set; }
        public Nullable<decimal> Torv { get; set; }
        public Nullable<decimal> Tocv { get; set; }
        public string Cdcn { get; set; }
        public string Scln { get; set; }
    
        /// <summary>
        /// Virtual, so a derived type can override how the details are supplied. The constructor
        /// fills it with a HashSet, so entries that compare equal are stored once, but only while
        /// that set is kept.
        /// </summary>
        public virtual ICollection<InvoicePayaneDetail> InvoicePayaneDetails { get; set; }
    }
}
