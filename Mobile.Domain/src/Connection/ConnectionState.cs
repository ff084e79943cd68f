/*
 * Connection states, declared in order from disconnected through connected to authenticated.
 */
namespace Mobile.Domain.Connection
{
    public enum ConnectionState
    {
        Disconnected,
        Connected,
        Authenticated
    }
}
