// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using System.Collections.Generic;

namespace TaxCollectData.Library.Dto.Content
{
    /// <summary>
    /// One invoice: its header and its lines.
    /// </summary>
    public class InvoiceDto
    {
        public InvoiceHeaderDto Header { get; set; }
        public List<InvoiceBodyDto> Body { get; set; }
    }
}
