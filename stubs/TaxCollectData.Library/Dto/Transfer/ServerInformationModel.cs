// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Dto.Transfer
{
    /// <summary>
    /// What the server tells about itself: its clock, in Unix milliseconds.
    /// </summary>
    public class ServerInformationModel
    {
        public long ServerTime { get; set; }
    }
}
