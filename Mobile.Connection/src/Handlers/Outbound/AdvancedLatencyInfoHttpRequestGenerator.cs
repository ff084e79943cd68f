/*
 * Builds the HTTP request text and the display URL for the connections resource of the advanced
 * latency endpoint. The request is a GET for /connections that accepts JSON and asks for
 * Connection: close. It sends host:port as the Host header and ends with the blank line that
 * closes the headers.
 */
using System.Text;
using Core.Container.Attributes;

namespace Mobile.Connection.Handlers.Outbound
{
    [Export(typeof(IAdvancedLatencyInfoHttpRequestGenerator))]
    public class AdvancedLatencyInfoHttpRequestGenerator : IAdvancedLatencyInfoHttpRequestGenerator
    {
        private const string RelativeUrl = "connections";

        /// <inheritdoc />
        public string GenerateHttpRequest(string host, int port)
        {
            var builder = new StringBuilder();
            builder.Append($"GET /{RelativeUrl} HTTP/1.1\r\n");
            builder.Append("Accept: application/json\r\n");
            builder.Append("Connection: close\r\n");
            builder.AppendFormat("Host: {0}:{1}\r\n", host, port);
            builder.Append("\r\n");
            return builder.ToString();
        }

        /// <inheritdoc />
        public string GenerateUrl(string scheme, string host, int port)
        {
            if (host.Contains(":"))
            {
                host = "[" + host + "]";
            }

            return $"{scheme}://{host}:{port}/{RelativeUrl}";
        }
    }
}
