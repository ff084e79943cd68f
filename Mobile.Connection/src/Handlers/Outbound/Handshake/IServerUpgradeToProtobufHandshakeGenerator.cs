/*
 * A second distinct handshake generator type with no members beyond its base.
 */
namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    public interface IServerUpgradeToProtobufHandshakeGenerator : IUpgradeToProtobufHandshakeGenerator
    {
    }
}
