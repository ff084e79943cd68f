/*
 * Creates either a plain System.Net.Http HttpClient or the platform-specific IHttpClient.
 */
using System.Net.Http;

namespace Mobile.Infrastructure.Network
{
    public interface IHttpClientFactory
    {
        HttpClient Create();
        IHttpClient CreatePlatformSpecificClient();
    }
}
