using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.Authentication
{
    /// <summary>
    /// The state of the connection to the CId server and whether the user ended it.
    /// </summary>
    public interface ICIdConnectionStatus
    {
        CIdMainConnectionState State { get; }

        bool IsDisconnectedManually { get; }
    }
}
