/*
 * Keeps one broker selector item per plant among the copy accounts. A filter lets through only the
 * first account of each PlantId, and a converted collection wraps each of those as a
 * BrokerAccountSelectorItem. Readiness mirrors the copy accounts repository and is copied on every
 * change.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Converting;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>
    /// One selector item per broker's plant (its first copy account), following the copy accounts as
    /// they change. Ready together with them.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(IBrokersRepository))]
    public class BrokersRepository : ReadyStatusProviderBase, IBrokersRepository, IDisposable
    {
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _brokerAccounts;
        private readonly IDisposableRepositoryItems<BrokerAccountSelectorItem> _items;

        public BrokersRepository(ICopyAccountsRepository copyAccountsRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IConvertedRepositoryItemsCollectionFactory convertedRepositoryItemsCollectionFactory)
        {
            _copyAccountsRepository = copyAccountsRepository;
            // An account passes only if it is, by reference, the first in Accounts with its
            // PlantId; e.g. accounts A (plant 1), B (plant 2), C (plant 1) give A and B. Each
            // check scans the accounts again, so a full pass grows with the square of the account
            // count.
            _brokerAccounts = filteredRepositoryItemsCollectionFactory.Create(copyAccountsRepository.Accounts,
                new RepositoryItemsRelayFilter<ICIdTraderAccount>(account => copyAccountsRepository.Accounts.First(other => other.PlantId == account.PlantId) == account));
            _items = convertedRepositoryItemsCollectionFactory.Create(_brokerAccounts, new AccountToBrokerItemConverter());
            _copyAccountsRepository.IsReadyChanged += UpdateIsReady;
            // Sets the initial value; the handler alone would leave IsReady unset until the first
            // change.
            UpdateIsReady();
        }

        public IRepositoryItems<BrokerAccountSelectorItem> Items => _items;

        public void Dispose()
        {
            // Unsubscribes, then disposes the converted items before the filtered accounts they
            // are built from.
            _copyAccountsRepository.IsReadyChanged -= UpdateIsReady;
            _items.Dispose();
            _brokerAccounts.Dispose();
        }

        private void UpdateIsReady()
        {
            IsReady = _copyAccountsRepository.IsReady;
        }

        private sealed class AccountToBrokerItemConverter : IRepositoryItemsConverter<ICIdTraderAccount, BrokerAccountSelectorItem>
        {
            public BrokerAccountSelectorItem Convert(ICIdTraderAccount item) => new BrokerAccountSelectorItem(item);
        }
    }
}
