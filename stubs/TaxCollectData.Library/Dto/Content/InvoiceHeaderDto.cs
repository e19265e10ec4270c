// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Dto.Content
{
    /// <summary>
    /// The header of an invoice, with the field names of the tax authority's invoice format.
    /// </summary>
    public class InvoiceHeaderDto
    {
        /// <summary>Unique tax id, made by TaxIdGenerator.</summary>
        public string Taxid { get; set; }
        /// <summary>Issue time, Unix milliseconds.</summary>
        public long? Indatim { get; set; }
        public string Inno { get; set; }
        /// <summary>Tax id of the invoice this one corrects, cancels or returns.</summary>
        public string Irtaxid { get; set; }
        public int? Inty { get; set; }
        public int? Inp { get; set; }
        /// <summary>1 original, 2 corrective, 3 cancelling, 4 return.</summary>
        public int? Ins { get; set; }
        public string Tins { get; set; }
        public int? Tob { get; set; }
        public string Bid { get; set; }
        public string Tinb { get; set; }
        public string Sbc { get; set; }
        public string Bpc { get; set; }
        public string Bbc { get; set; }
        public int? Ft { get; set; }
        public string Bpn { get; set; }
        public string Scln { get; set; }
        public string Scc { get; set; }
        public string Crn { get; set; }
        public string Billid { get; set; }
        public decimal? Tprdis { get; set; }
        public decimal? Tdis { get; set; }
        public decimal? Tadis { get; set; }
        public decimal? Tvam { get; set; }
        public decimal? Todam { get; set; }
        public decimal? Tbill { get; set; }
        public int? Setm { get; set; }
        public decimal? Cap { get; set; }
        public decimal? Insp { get; set; }
        public decimal? Tvop { get; set; }
        public decimal? Tax17 { get; set; }
        public int? Cdcd { get; set; }
        public string Cdcn { get; set; }
        public decimal? Tonw { get; set; }
        public decimal? Torv { get; set; }
        public decimal? Tocv { get; set; }
    }
}
