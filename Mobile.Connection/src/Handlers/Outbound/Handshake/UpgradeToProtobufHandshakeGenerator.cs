/*
 * Base for the handshake generators. It writes an HTTP/1.1 GET for the given URI with an Upgrade:
 * protobuf header and a Proxy-Protocol header whose value each subclass fixes.
 */
using System.Text;

namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    public abstract class UpgradeToProtobufHandshakeGenerator : IUpgradeToProtobufHandshakeGenerator
    {
        private readonly string _proxyProtocol;

        protected UpgradeToProtobufHandshakeGenerator(string proxyProtocol)
        {
            _proxyProtocol = proxyProtocol;
        }

        /// <inheritdoc />
        public string GenerateHandshake(string uri)
        {
            var builder = new StringBuilder();
            builder.Append("GET " + uri + " HTTP/1.1\r\n");
            builder.Append("Upgrade: protobuf\r\n");
            builder.Append("Proxy-Protocol: " + _proxyProtocol + "\r\n");
            // The blank line appended last ends the header block of the request.
            builder.Append("\r\n");
            return builder.ToString();
        }
    }
}
