using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Domain.Connection
{
    /// <summary>
    /// Who signed in to CId, how, and whether the user was just created.
    /// </summary>
    public class CIdLoggedInEventArgs
    {
        public CIdLoggedInEventArgs(ICIdUserProfile userProfile, CIdLoginMethod loginMethod, bool isNewlyCreated)
        {
            UserProfile = userProfile;
            LoginMethod = loginMethod;
            IsNewlyCreated = isNewlyCreated;
        }

        public ICIdUserProfile UserProfile { get; }

        public CIdLoginMethod LoginMethod { get; }

        public bool IsNewlyCreated { get; }
    }
}
