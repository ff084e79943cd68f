/*
 * Picks one demo account from the loginable linked accounts for the tutorial, and uses the current
 * trading login to leave out the active account. The constructor ties repository events to
 * Invalidate, inherited from ValueSource, and CalculateValue builds the choice again from the
 * repository's current state.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Tutorial
{
    /// <summary>
    /// Picks the demo account to offer for the tutorial. It is null while accounts are loading or
    /// when no account qualifies.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IDemoAccountForTutorialValueSource))]
    public class DemoAccountForTutorialValueSource : ValueSource<ICIdTraderAccount>, IDemoAccountForTutorialValueSource
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public DemoAccountForTutorialValueSource(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            // Readiness, list and single-account changes can each alter the result. The account
            // passed by AccountUpdated is ignored because the whole list is filtered again.
            _loginableLinkedAccountRepository.IsReadyChanged += Invalidate;
            _loginableLinkedAccountRepository.Accounts.Changed += Invalidate;
            _loginableLinkedAccountRepository.AccountUpdated += _ => Invalidate();
        }

        protected override ICIdTraderAccount CalculateValue()
        {
            if (_loginableLinkedAccountRepository.IsNotReady())
                return null;

            // Keeps only accounts that differ from the current login, are not live, have full
            // access and are not limited-risk. For example, a current demo login plus one other
            // full-access demo leaves just the other.
            var accounts = _loginableLinkedAccountRepository
                .Accounts
                .Where(account => account.TraderLogin != _tradingAccountInfoRepository.TradingAccountInfo.Login && account.IsLive == false && account.AccountAccessRights == AccountAccessRights.FullAccess && !account.IsLimitedRisk).ToList();

            if (accounts.Any() == false)
                return null;

            // The account with the highest balance wins. On a tie, the first one in repository
            // order is chosen.
            var maxBalance = accounts.Max(account => account.Balance);
            // Balances of 500, 1200 and 1200 give a maxBalance of 1200 and return the second
            // account.
            return accounts.First(account => account.Balance == maxBalance);
        }
    }
}
