/*
 * Describes the main CId connection state. The shared instances cover the states that carry no
 * reason. The public constructor builds a Disconnected status and decides from the reason whether
 * the user ended the connection.
 */
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// State of the main CId connection; a disconnected status tells whether the user ended it.
    /// </summary>
    public sealed class CIdMainConnectionStatus : ICIdConnectionStatus
    {
        /// <summary>
        /// The shared instances are never marked manual, and their DisconnectReason is left at its
        /// default.
        /// </summary>
        public static readonly CIdMainConnectionStatus DisconnectedWithNoReason = new CIdMainConnectionStatus(CIdMainConnectionState.DisconnectedWithNoReason, false);
        public static readonly CIdMainConnectionStatus Authenticating = new CIdMainConnectionStatus(CIdMainConnectionState.Authenticating, false);
        public static readonly CIdMainConnectionStatus Authenticated = new CIdMainConnectionStatus(CIdMainConnectionState.Authenticated, false);

        /// <summary>
        /// The only public constructor, and it always produces the Disconnected state.
        /// </summary>
        public CIdMainConnectionStatus(DisconnectReason disconnectReason)
            : this(CIdMainConnectionState.Disconnected, IsManual(disconnectReason))
        {
            DisconnectReason = disconnectReason;
        }

        private CIdMainConnectionStatus(CIdMainConnectionState state, bool isDisconnectedManually)
        {
            State = state;
            IsDisconnectedManually = isDisconnectedManually;
        }

        public CIdMainConnectionState State { get; }

        public bool IsDisconnectedManually { get; }

        public DisconnectReason DisconnectReason { get; }

        /// <summary>
        /// Only these five reasons count as manual; any other reason gives false.
        /// </summary>
        private static bool IsManual(DisconnectReason reason)
        {
            return reason == DisconnectReason.DisconnectManually || reason == DisconnectReason.CanceledByUser ||
                   reason == DisconnectReason.UserLogOut || reason == DisconnectReason.Logout ||
                   reason == DisconnectReason.ByUserLogout;
        }

        /// <summary>
        /// Example output: "Disconnected (manually: True)".
        /// </summary>
        public override string ToString() => $"{State} (manually: {IsDisconnectedManually})";
    }
}
