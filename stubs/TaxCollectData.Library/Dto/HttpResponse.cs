// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
namespace TaxCollectData.Library.Dto
{
    /// <summary>
    /// A reply of the tax API: its parsed body.
    /// </summary>
    public class HttpResponse<T> where T : class
    {
        public HttpResponse(T body)
        {
            Body = body;
        }

        public T Body { get; }
    }
}
