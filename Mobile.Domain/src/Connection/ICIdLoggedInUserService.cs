using System;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Connection
{
    /// <summary>
    /// The user signed in to CId, if any, and the changes of that user.
    /// </summary>
    public interface ICIdLoggedInUserService
    {
        ICIdUserProfile LoggedInUser { get; }

        event Action<CIdLoggedInEventArgs> LoggedIn;

        event Action SignedOut;

        event Action ProfileUpdated;

        event Action ProfileActivated;
    }
}
