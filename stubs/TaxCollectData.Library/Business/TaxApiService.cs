// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Dto.Properties;

namespace TaxCollectData.Library.Business
{
    /// <summary>
    /// The one client of the tax API in the process: Init sets it up, then TaxApis talks to the
    /// server and TaxIdGenerator makes tax ids.
    /// </summary>
    public class TaxApiService
    {
        private TaxApiClient taxApis;

        private TaxApiService()
        {
            TaxIdGenerator = new TaxIdGenerator();
        }

        public static TaxApiService Instance { get; } = new TaxApiService();

        /// <summary>
        /// The calls to the server; Init must have run.
        /// </summary>
        public TaxApiClient TaxApis
        {
            get
            {
                if (taxApis == null)
                {
                    throw new System.InvalidOperationException("TaxApiService.Instance.Init must run before TaxApis is used.");
                }
                return taxApis;
            }
        }

        public TaxIdGenerator TaxIdGenerator { get; }

        /// <summary>
        /// Sets up the client for the taxpayer clientId (its fiscal id), signing with
        /// transferSignatoryConfig, against the API under baseUrl (e.g. "http://host/req/api/").
        /// A later Init replaces the client and forgets its token. Packets are sent unencrypted:
        /// encryptionConfig is not used, and contentSignatoryConfig, when given, signs the invoice
        /// data instead of transferSignatoryConfig.
        /// </summary>
        public void Init(string clientId, SignatoryConfig transferSignatoryConfig, NormalProperties properties, string baseUrl,
            object encryptionConfig = null, SignatoryConfig contentSignatoryConfig = null)
        {
            taxApis = new TaxApiClient(clientId, transferSignatoryConfig, contentSignatoryConfig ?? transferSignatoryConfig, baseUrl);
        }
    }
}
