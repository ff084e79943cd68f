/*
 * Reasons a connection can end, from user logout and manual disconnects to network, host, token,
 * region, maintenance and broker causes, with None as the default value. Logout, UserLogOut and
 * ByUserLogout are separate values, so a switch over this enum must handle each one.
 */
using System;

namespace Mobile.Domain.Connection
{
    public enum DisconnectReason
    {
        None,
        InvalidTradingProfile,
        AuthenticationFailed,
        UnknownError,
        DisconnectManually,
        HostNotReachable,
        NoLinkedAccounts,
        CanceledByUser,
        Undefined,
        UserLogOut,
        ByAuthenticationTimeoutWithoutReconnection,
        Logout,
        ByUserLogout,
        ByAuthenticationTimeoutWithReconnection,
        Reconnecting,
        ReconnectionTimeout,
        InvalidRefreshToken,
        RegionChanged,
        ConnectionBroken,
        HostNotAvailable,
        CriticalSymbolPropertiesChanged,
        NetworkChanged,
        AllowanceChanged,
        Timeout,
        OtherUser,
        BrokerError,
        MaintenanceMode,
        MaintenanceModeExit,
        NormalClose,
        UserDisconnected,
    }
}
