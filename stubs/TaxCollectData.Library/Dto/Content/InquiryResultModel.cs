// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Dto.Content
{
    /// <summary>
    /// The processing result of one packet, as the inquiry by reference number reports it.
    /// </summary>
    public class InquiryResultModel
    {
        public string ReferenceNumber { get; set; }
        public string Uid { get; set; }
        /// <summary>"Success", "Failed", or "NotFound" for a reference number the server never gave.</summary>
        public string Status { get; set; }
        /// <summary>Compact JSON of the result, e.g. {"success":true,"error":[],"warning":[]}; null when not found.</summary>
        public string Data { get; set; }
    }
}
