/*
 * A distinct handshake generator type that adds nothing to IUpgradeToProtobufHandshakeGenerator.
 */
namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    public interface ICIdUpgradeToProtobufHandshakeGenerator : IUpgradeToProtobufHandshakeGenerator
    {
    }
}
