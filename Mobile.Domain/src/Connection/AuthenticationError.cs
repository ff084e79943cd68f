/*
 * Reasons an authentication can fail, covering timeouts, token and credential problems,
 * throttling, disconnects and proxy failures; UnknownError is the default value.
 */
using System;

namespace Mobile.Domain.Connection
{
    public enum AuthenticationError
    {
        UnknownError,
        Timeout,
        AccessTokenExpired,
        InvalidAccessToken,
        Other,
        UnknownMessage,
        ServicesAreNotConfigured,
        InvalidCredentials,
        ServerTooManyRequests,
        AuthenticationNotFinished,
        Failed,
        Disconnected,
        AccountDisabled,
        Unknown,
        ProxyConnectionFailed,
        ProxyAuthenticationFailed,
        AccountNotFound,
    }
}
