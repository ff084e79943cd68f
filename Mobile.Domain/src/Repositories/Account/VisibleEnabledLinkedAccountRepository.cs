using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.Domain.Repositories.Account
{
    /// <summary>
    /// The loginable linked accounts that are neither hidden nor inactive, blocked or deleted, kept current as
    /// the loginable accounts and each of them change; ready with them.
    /// </summary>
    public class VisibleEnabledLinkedAccountRepository : ReadyStatusWrapper, IVisibleEnabledLinkedAccountRepository
    {
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _accounts;

        public VisibleEnabledLinkedAccountRepository(ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
            : base(loginableLinkedAccountRepository)
        {
            var filter = new RepositoryItemsRelayFilter<ICIdTraderAccount>(account => !account.IsHidden && account.AccountStatus == AccountStatus.Active);
            _accounts = filteredRepositoryItemsCollectionFactory.Create(loginableLinkedAccountRepository.Accounts, filter);
            // An account is hidden, shown or changes status in place, which the filter reads.
            loginableLinkedAccountRepository.AccountUpdated += _ => filter.RaiseFilterChanged();
        }

        public IRepositoryItems<ICIdTraderAccount> Accounts => _accounts;

        public override void Dispose()
        {
            _accounts.Dispose();
            base.Dispose();
        }
    }
}
