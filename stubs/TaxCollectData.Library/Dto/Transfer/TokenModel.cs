// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Dto.Transfer
{
    /// <summary>
    /// A token the server issued; later requests carry it as a bearer token.
    /// </summary>
    public class TokenModel
    {
        public string Token { get; set; }
    }
}
