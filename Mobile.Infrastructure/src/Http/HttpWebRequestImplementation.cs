/*
 * Adapter that exposes only the parts of an HttpWebRequest that IHttpWebRequest needs: cookies,
 * the server certificate, gzip decompression and the synchronous response.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Mobile.Infrastructure.Http
{
    public class HttpWebRequestImplementation : IHttpWebRequest
    {
        private readonly HttpWebRequest _httpWebRequest;

        public HttpWebRequestImplementation(HttpWebRequest httpWebRequest)
        {
            _httpWebRequest = httpWebRequest;
        }

        public CookieContainer CookieContainer
        {
            get => _httpWebRequest.CookieContainer;
            set => _httpWebRequest.CookieContainer = value;
        }

        /// <summary>
        /// Read through the ServicePoint, so it may be null. HttpGetRequestService checks for null
        /// before logging it.
        /// </summary>
        public X509Certificate Certificate => _httpWebRequest.ServicePoint.Certificate;

        public void SetGZipCompressionMode()
        {
            // Replaces any earlier decompression setting with gzip only.
            _httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip;
        }

        public WebResponse GetResponse()
        {
            return _httpWebRequest.GetResponse();
        }
    }
}
