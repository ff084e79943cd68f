/*
 * Readiness is delegated to the visible enabled account repository through ReadyStatusWrapper.
 * Accounts filters that repository's accounts on each read.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Repositories.Account
{
    /// <summary>
    /// The visible, enabled accounts that can be logged into now (not temporarily unavailable).
    /// </summary>
    public class AvailableTradingAccountsRepository : ReadyStatusWrapper, IAvailableTradingAccountsRepository
    {
        private readonly IVisibleEnabledLinkedAccountRepository _visibleEnabledLinkedAccountRepository;

        public AvailableTradingAccountsRepository(IVisibleEnabledLinkedAccountRepository visibleEnabledLinkedAccountRepository)
            : base(visibleEnabledLinkedAccountRepository)
        {
            _visibleEnabledLinkedAccountRepository = visibleEnabledLinkedAccountRepository;
        }

        /// <summary>
        /// Builds a new array on every read, so callers get a snapshot with no change events. An
        /// account marked TemporaryUnavailable is left out.
        /// </summary>
        public IReadOnlyCollection<ICIdTraderAccount> Accounts =>
            _visibleEnabledLinkedAccountRepository.Accounts.Where(account => !account.TemporaryUnavailable).ToArray();
    }
}
