// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using System.Collections.Generic;

namespace TaxCollectData.Library.Dto.Transfer
{
    /// <summary>
    /// The reply to an enqueue: one entry per packet sent, in the order sent.
    /// </summary>
    public class AsyncResponseModel
    {
        public List<PacketResponse> Result { get; set; }
    }
}
