/*
 * Creates request wrappers by URL, and gets responses for raw WebRequest objects.
 */
using System.Net;

namespace Mobile.Infrastructure.Http
{
    public interface IHttpWebRequestFactory
    {
        IHttpWebRequest GetRequest(string url);

        WebResponse GetResponse(WebRequest webRequest);
    }
}
