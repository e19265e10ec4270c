/*
 * Models a reply carrying a timestamp, optional signature data and a list of per-invoice results.
 */
using System.Collections.Generic;

namespace InvoiceOnline
{
    public class Resultinvoice
    {
        public string uid { get; set; }
        public string referenceNumber { get; set; }
        /// <summary>
        /// Typed as object so any JSON value, including null, can be held.
        /// </summary>
        public object errorCode { get; set; }
        public object errorDetail { get; set; }
    }

    public class InvoiceResponse
    {
        public object signature { get; set; }
        public object signatureKeyId { get; set; }
        public long timestamp { get; set; }
        public List<Resultinvoice> result { get; set; }
    }
}
