namespace InvoiceOnline
{
    /// <summary>
    /// One packet of the tax API: the encrypted invoice data and what the receiver needs to open
    /// and check it.
    /// </summary>
    public class PacketClass
    {
        public string uid { get; set; }
        public bool? retry { get; set; }
        public string data { get; set; }
        public string packetType { get; set; }
        public string encryptionKeyId { get; set; }
        /// <summary>The symmetric key, encrypted with the tax authority's public key.</summary>
        public string symmetricKey { get; set; }
        public string iv { get; set; }
        public string fiscalId { get; set; }
        /// <summary>Signature of the plain invoice data.</summary>
        public string dataSignature { get; set; }
    }
}
