// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Enums
{
    /// <summary>
    /// Who sends: the taxpayer itself, or a taxpayer acting as its own service provider.
    /// </summary>
    public enum ClientType
    {
        Normal,
        SELF_TSP
    }
}
