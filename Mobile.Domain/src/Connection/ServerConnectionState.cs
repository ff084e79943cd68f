/*
 * States of the trading-server connection, starting from None.
 */
namespace Mobile.Domain.Connection
{
    public enum ServerConnectionState
    {
        None,
        Disconnected,
        Authenticated,
        Autobahn
    }
}
