/*
 * Creates GET requests with default credentials and wraps them in HttpWebRequestImplementation, so
 * callers see only IHttpWebRequest. GetRequest is virtual so that subclasses can adjust each
 * request after it is created.
 */
using System.Net;

namespace Mobile.Infrastructure.Http
{
    public class HttpWebRequestFactory : IHttpWebRequestFactory
    {
        public virtual IHttpWebRequest GetRequest(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);

            request.Method = "GET";
            request.Credentials = CredentialCache.DefaultCredentials;
            return new HttpWebRequestImplementation(request);
        }
#pragma warning disable XS0001 // Find usages of mentioned APIs

        /// <summary>
        /// Passes the call straight through to the request's own GetResponse.
        /// </summary>
        public WebResponse GetResponse(WebRequest webRequest)
#pragma warning restore XS0001 // Find usages of mentioned APIs
        {
            return webRequest.GetResponse();
        }
    }
}
