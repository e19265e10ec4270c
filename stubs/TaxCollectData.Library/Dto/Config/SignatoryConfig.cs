// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Dto.Config
{
    /// <summary>
    /// The key that signs what the client sends: base64 PKCS#8 DER (PKCS#1 and PEM text also
    /// read), and the id the server knows it by, if any.
    /// </summary>
    public class SignatoryConfig
    {
        public SignatoryConfig(string privateKey, string keyId)
        {
            PrivateKey = privateKey;
            KeyId = keyId;
        }

        public string PrivateKey { get; }
        public string KeyId { get; }
    }
}
