/*
 * Builds HTTP clients over a fresh AndroidClientHandler on every call, with gzip and deflate
 * responses decompressed automatically. Create returns a bare HttpClient, and
 * CreatePlatformSpecificClient wraps one in DroidHttpClient. The caller owns and disposes whatever
 * it gets.
 */
using System.Net;
using System.Net.Http;
using Mobile.Infrastructure.Network;
using Xamarin.Android.Net;

namespace Mobile.Droid.miriNex.Services.Network;

public class DroidHttpClientFactory : IHttpClientFactory
{
    public HttpClient Create()
    {
        var handler = new AndroidClientHandler
        {
            AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
        };

        return new HttpClient(handler);
    }

    public IHttpClient CreatePlatformSpecificClient()
    {
        var handler = new AndroidClientHandler
        {
            AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
        };

        return new DroidHttpClient(handler);
    }
}
