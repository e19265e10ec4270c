// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Dto.Content
{
    /// <summary>
    /// A taxpayer as the registry knows it by economic code.
    /// </summary>
    public class EconomicCodeModel
    {
        public string EconomicCode { get; set; }
        public string NameTrade { get; set; }
        /// <summary>E.g. "ACTIVE" or "ENABLED" for a taxpayer that may be invoiced.</summary>
        public string TaxpayerStatus { get; set; }
        public string PostalcodeTaxpayer { get; set; }
        public string AddressTaxpayer { get; set; }
    }
}
