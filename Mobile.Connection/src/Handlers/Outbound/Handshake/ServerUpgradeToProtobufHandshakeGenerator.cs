/*
 * Handshake generator whose requests name cserver-proxy-v1 as the Proxy-Protocol. It is exported
 * under its own interface and also under the general IUpgradeToProtobufHandshakeGenerator.
 */
using Core.Container.Attributes;

namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    [Export(typeof(IServerUpgradeToProtobufHandshakeGenerator), typeof(IUpgradeToProtobufHandshakeGenerator))]
    public sealed class ServerUpgradeToProtobufHandshakeGenerator : UpgradeToProtobufHandshakeGenerator,
        IServerUpgradeToProtobufHandshakeGenerator
    {
        public ServerUpgradeToProtobufHandshakeGenerator()
            : base("cserver-proxy-v1")
        {
        }
    }
}
