/*
 * Creates the same GET requests as the base factory, but switches on automatic gzip decompression
 * for each one.
 */
namespace Mobile.Infrastructure.Http
{
    public class HttpWebRequestFactoryWithDecompression : HttpWebRequestFactory
    {
        public override IHttpWebRequest GetRequest(string url)
        {
            var request = base.GetRequest(url);

            request.SetGZipCompressionMode();

            return request;
        }
    }
}
