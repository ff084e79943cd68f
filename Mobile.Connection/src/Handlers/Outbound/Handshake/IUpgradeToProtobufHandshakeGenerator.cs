/*
 * Turns a URI string into handshake text; the CId and server generators share it.
 */
namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    public interface IUpgradeToProtobufHandshakeGenerator
    {
        string GenerateHandshake(string uri);
    }
}
