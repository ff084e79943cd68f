using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories.Account;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    /// <summary>
    /// A follower is available when the trader account it copies into is one of the user's accounts:
    /// a loginable one in a build without OAuth, any linked one in an OAuth build.
    /// </summary>
    public class FollowerAccountAvailabilityProvider : IFollowerAccountAvailabilityProvider
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;

        public FollowerAccountAvailabilityProvider(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
                                                   IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
        }

        public bool IsFollowerAvailableForNotOAuthBuild(IFollower follower)
        {
            return HasAccount(_loginableLinkedAccountRepository.Accounts, follower);
        }

        public bool IsFollowerAvailableForOAuthBuild(IFollower follower)
        {
            return HasAccount(_accountsFromAllBrokersRepository.AllLinkedAccounts, follower);
        }

        private static bool HasAccount(IEnumerable<ICIdTraderAccount> accounts, IFollower follower)
        {
            return follower != null && accounts.Any(a => a.TraderLogin == follower.TraderLogin && a.PlantId == follower.PlantId);
        }
    }
}
