/*
 * Chains two live collections: the copy accounts pass through the given filter, and every account
 * that passes is wrapped as a parent account item. Changes of the wrapped collection are relayed
 * as ItemsChanged. The filtered collection feeds the converted one, so the two are built in that
 * order and disposed in reverse.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Converting;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.Infrastructure.Copy.Followers.Account
{
    /// <summary>
    /// The copy accounts that pass the given filter, each as a parent account item of the account
    /// selector. Created per selector and disposed with it.
    /// </summary>
    [Export(InstanceKind.Dependency, "Copy", typeof(ICopyAccountSelectorItemsRepository))]
    public class CopyAccountSelectorItemsRepository : ICopyAccountSelectorItemsRepository
    {
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredAccounts;
        private readonly IDisposableRepositoryItems<IAccountSelectorItem> _items;

        public CopyAccountSelectorItemsRepository(IRepositoryItemsFilter<ICIdTraderAccount> filter,
            ICopyAccountsRepository copyAccountsRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IConvertedRepositoryItemsCollectionFactory convertedRepositoryItemsCollectionFactory)
        {
            _filteredAccounts = filteredRepositoryItemsCollectionFactory.Create(copyAccountsRepository.Accounts, filter);
            _items = convertedRepositoryItemsCollectionFactory.Create(_filteredAccounts, new ParentAccountItemConverter());
            // The handler is removed in Dispose before the collections go, so nothing is relayed
            // from a disposed chain.
            _items.Changed += OnItemsChanged;
        }

        public IRepositoryItems<IAccountSelectorItem> Items => _items;

        public event Action ItemsChanged;

        public void Dispose()
        {
            // Unsubscribes first, then disposes the converted items before the filtered accounts
            // they are built on.
            _items.Changed -= OnItemsChanged;
            _items.Dispose();
            _filteredAccounts.Dispose();
        }

        private void OnItemsChanged()
        {
            ItemsChanged?.Invoke();
        }

        /// <summary>
        /// Stateless; each Convert builds a new ParentAccountItem around the given account.
        /// </summary>
        private sealed class ParentAccountItemConverter : IRepositoryItemsConverter<ICIdTraderAccount, IAccountSelectorItem>
        {
            public IAccountSelectorItem Convert(ICIdTraderAccount item) => new ParentAccountItem(item);
        }
    }
}
