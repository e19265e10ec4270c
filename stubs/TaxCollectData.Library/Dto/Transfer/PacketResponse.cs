// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace TaxCollectData.Library.Dto.Transfer
{
    /// <summary>
    /// What the server said about one packet on receipt: its uid and reference number, or why it
    /// refused it. Receipt is not acceptance: the inquiry by reference number tells that.
    /// </summary>
    public class PacketResponse
    {
        public string Uid { get; set; }
        public string PacketType { get; set; }
        public string ReferenceNumber { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorDetail { get; set; }

        /// <summary>
        /// Compact JSON of the reply, e.g. {"uid":"..","packetType":"INVOICE.V01","referenceNumber":"..","errorCode":null,"errorDetail":null}.
        /// </summary>
        public override string ToString()
        {
            var settings = new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() };
            return JsonConvert.SerializeObject(this, Formatting.None, settings);
        }
    }
}
