// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using TaxCollectData.Library.Enums;

namespace TaxCollectData.Library.Dto.Properties
{
    /// <summary>
    /// How the client talks to the server: as a taxpayer (Normal) or as its own tax service
    /// provider (SELF_TSP), and the API version ("" for the default).
    /// </summary>
    public class NormalProperties
    {
        public NormalProperties(ClientType clientType, string apiVersion)
        {
            ClientType = clientType;
            ApiVersion = apiVersion;
        }

        public ClientType ClientType { get; }
        public string ApiVersion { get; }
    }
}
