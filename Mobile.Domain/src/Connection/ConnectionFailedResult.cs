/*
 * Why a connection attempt failed; Unknown is the default value, which AuthenticationActionResult
 * also leaves in place on success.
 */
using System;

namespace Mobile.Domain.Connection
{
    public enum ConnectionFailedResult
    {
        Unknown,
        StateError,
        AuthenticationFailed,
        ConnectionFailed,
        AccountDisabled,
        ProxyConnectionFailed,
        ProxyAuthenticationFailed,
        AccountNotFound,
        AutoCreatedAccountDepositCurrencyNotSupported,
    }
}
