/*
 * Decides from a connection error whether stored credentials should be reset.
 */
using System;

namespace Mobile.Domain.CId.Authentication
{
    public interface ICIdAuthCredentialsResetChecker
    {
        bool ShouldResetCredentials(Mobile.Domain.Connection.Error error);
    }
}
