/*
 * Classifies a trader account's sharing status against the logged-in user. It compares the
 * account's SharedWith value with the user's nickname and email.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.Domain.Account
{
    [Export(typeof(ISharingStatusDetectionService), InstanceKind.SingleForAll)]
    public class SharingStatusDetectionService : ISharingStatusDetectionService
    {
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public SharingStatusDetectionService(ICIdLoggedInUserService loggedInUserService)
        {
            _loggedInUserService = loggedInUserService;
        }
        
        public AccountSharingStatus GetStatus(ICIdTraderAccount account)
        {
            // No share target, or no logged-in user, means Unshared. This check runs first, so
            // IsSharedWithMe is reached only while a user is logged in.
            if (!account.SharedWith.HasChars() || _loggedInUserService.LoggedInUser == null)
            {
                return AccountSharingStatus.Unshared;
            }

            if (!IsSharedWithMe(account))
            {
                return AccountSharingStatus.SharedByMe;
            }

            return AccountSharingStatus.SharedWithMe;
        }
        private bool IsSharedWithMe(ICIdTraderAccount account)
        {
            var loggedInUser = _loggedInUserService.LoggedInUser.NotNull();
            
            // Uses exact, case-sensitive string equality. SharedWith "Trader1" against nickname
            // "trader1" does not match, so GetStatus returns SharedByMe.
            return account.SharedWith == loggedInUser.Nickname || account.SharedWith == loggedInUser.Email;
        }
    }
}
