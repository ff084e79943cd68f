/*
 * States of the main CId connection; None is the enum's default value.
 */
namespace Mobile.Domain.Connection
{
    public enum CIdMainConnectionState
    {
        None,
        Disconnected,
        DisconnectedWithNoReason,
        Connected,
        Authenticating,
        Authenticated,
        Ready
    }
}
