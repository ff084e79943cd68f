/*
 * Maps each authentication error value to the connection-failure result that connection code
 * reports, one case per value.
 */
using System;

namespace Mobile.Domain.Connection;

public static class AuthenticationErrorExtensions
{
    public static ConnectionFailedResult ToConnectionFailedResult(this AuthenticationError authenticationError)
    {
        switch (authenticationError)
        {
            case AuthenticationError.Failed:
                return ConnectionFailedResult.AuthenticationFailed;

            // A dropped connection during authentication is reported as a general connection
            // failure, not as an authentication failure.
            case AuthenticationError.Disconnected:
                return ConnectionFailedResult.ConnectionFailed;

            case AuthenticationError.AccountDisabled:
                return ConnectionFailedResult.AccountDisabled;

            case AuthenticationError.Unknown:
                return ConnectionFailedResult.Unknown;

            case AuthenticationError.ProxyConnectionFailed:
                return ConnectionFailedResult.ProxyConnectionFailed;

            case AuthenticationError.ProxyAuthenticationFailed:
                return ConnectionFailedResult.ProxyAuthenticationFailed;

            case AuthenticationError.AccountNotFound:
                return ConnectionFailedResult.AccountNotFound;
        }

        // Any value with no case, such as an integer cast to the enum or a member added later,
        // throws instead of falling back to Unknown.
        throw new ArgumentOutOfRangeException(nameof(authenticationError), authenticationError, null);
    }
}
