/*
 * Outcome of authentication with an external token. Success stores the profile and whether the
 * account was just created. Failure passes the error to the base, leaving Profile null and
 * IsNewlyCreated false.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.Authentication
{
    public class CIdExternalTokenAuthenticationResult : CIdAuthenticationResult, IIsNewlyCreatedProvider
    {
        public CIdExternalTokenAuthenticationResult(CIdUserProfile profile, bool isNewlyCreated) : base(true, null)
        {
            Profile = profile;
            IsNewlyCreated = isNewlyCreated;
        }

        public CIdExternalTokenAuthenticationResult(Error error) : base(false, error)
        {
        }

        public CIdUserProfile Profile { get; }
        public bool IsNewlyCreated { get; }

        // The profile is left out of the log line.
        public string FormatForLog() => $"Succeed: {Succeed}, IsNewlyCreated: {IsNewlyCreated}, Error: {Error}";
    }
}
