/*
 * Failure reasons for a CId auth token request; TraderAccountNotFound is the default value zero.
 */
using System;

namespace Mobile.Domain.CId.Authentication
{
    public enum CIdAuthTokenRequestError
    {
        TraderAccountNotFound,
        Timeout,
        WrongCIdCredentials,
        ServerNotReachable,
        Other,
        InvalidRefreshToken,
        AuthCodeIsMissing,
        AccountDoesNotExist,
    }
}
