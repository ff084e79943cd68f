/*
 * Builds, from host and port, either a raw HTTP request string or a URL using a given scheme.
 */
namespace Mobile.Connection.Handlers.Outbound
{
    public interface IAdvancedLatencyInfoHttpRequestGenerator
    {
        string GenerateHttpRequest(string host, int port);

        string GenerateUrl(string scheme, string host, int port);
    }
}
