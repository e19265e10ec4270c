/*
 * Stores one detail line of a saved invoice, tied to its header by InvoicePayaneHeaderId and the
 * InvoicePayaneHeader navigation. Its property names match the lowercase fields of the body class,
 * but the amounts here are typed decimals rather than strings.
 */
namespace InvoiceOnline
{    public class InvoicePayaneDetail

    {
        public long InvoicePayaneDetailId { get; set; }
        public long InvoicePayaneHeaderId { get; set; }
        public string Sstid { get; set; }
        public string Sstt { get; set; }
        /// <summary>
        /// Mu is an int here while body.mu is a string, so moving values between the two needs
        /// parsing or formatting.
        /// </summary>
        public int? Mu { get; set; }
        public decimal? Am { get; set; }
        public decimal? Fee { get; set; }
        public decimal? Cfee { get; set; }
        public string Cut { get; set; }
        public string Exr { get; set; }
        public decimal? Prdis { get; set; }
        public decimal? Dis { get; set; }
        public decimal? Adis { get; set; }
        public decimal? Vra { get; set; }
        public decimal? Vam { get; set; }
        public string Odt { get; set; }
        public decimal? Odr { get; set; }
        public decimal? Odam { get; set; }
        public string Olt { get; set; }
        public decimal? Olr { get; set; }
        public decimal? Olam { get; set; }
        public decimal? Consfee { get; set; }
        public decimal? Spro { get; set; }
        public decimal? Bros { get; set; }
        public decimal? Tcpbs { get; set; }
        public decimal? Cop { get; set; }
        public string Bsrn { get; set; }
        public string Vop { get; set; }
        public decimal? Tsstam { get; set; }        
        /// <summary>
        /// UnitName, Ssrv, Sscv and Nw have no field of the same name in body.
        /// </summary>
        public string UnitName { get; set; }
        public decimal? Ssrv { get; set; }
        public decimal? Sscv { get; set; }
        public decimal? Nw { get; set; }
        public virtual InvoicePayaneHeader InvoicePayaneHeader { get; set; } // FK_InvoicePayaneDetail_InvoicePayaneHeader
    }
}
