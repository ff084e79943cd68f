using System;

namespace Mobile.Domain.CId.Authentication
{
    public interface ICIdAuthCredentialsResetChecker
    {
    }
}
