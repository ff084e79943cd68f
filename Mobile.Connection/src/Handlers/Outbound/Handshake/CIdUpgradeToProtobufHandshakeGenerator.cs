/*
 * Handshake generator whose requests name uproxy-hub-v1 as the Proxy-Protocol. It is exported as
 * ICIdUpgradeToProtobufHandshakeGenerator.
 */
using Core.Container.Attributes;

namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    [Export(typeof(ICIdUpgradeToProtobufHandshakeGenerator))]
    public sealed class CIdUpgradeToProtobufHandshakeGenerator : UpgradeToProtobufHandshakeGenerator,
        ICIdUpgradeToProtobufHandshakeGenerator
    {
        public CIdUpgradeToProtobufHandshakeGenerator()
            : base("uproxy-hub-v1")
        {
        }
    }
}
