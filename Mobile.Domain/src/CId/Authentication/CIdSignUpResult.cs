/*
 * Outcome of a sign-up. Success stores the profile and failure stores only the error;
 * IsNewlyCreated returns true in both cases.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId.Authentication
{
    public class CIdSignUpResult : CIdAuthenticationResult, IIsNewlyCreatedProvider
    {
        public CIdSignUpResult(Error error) : base(false, error)
        {
        }

        public CIdSignUpResult(CIdUserProfile profile) : base(true, null)
        {
            Profile = profile;
        }

        public CIdUserProfile Profile { get; }

        public bool IsNewlyCreated => true;
    }
}
