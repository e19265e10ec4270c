/*
 * Flat record whose properties Newtonsoft.Json maps to JSON keys by their names.
 */
namespace InvoiceOnline
{
    public class ResultJson
    {
        public int reqId { get; set; }
        public string date { get; set; }
        public string time { get; set; }
        public double volume { get; set; }

        /// <summary>
        /// The JSON key contains a space, so it can't match the property name by default.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("total pay")]
        public int totalpay { get; set; }

        public string serviceType { get; set; }
        public int fee { get; set; }
        public string customer { get; set; }
    }
}
