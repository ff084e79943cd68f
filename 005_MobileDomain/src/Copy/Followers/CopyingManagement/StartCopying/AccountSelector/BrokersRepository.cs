using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>
    /// One selector item per visible, enabled linked account, kept in step with those accounts; ready with them.
    /// </summary>
    public class BrokersRepository : ReadyStatusWrapper, IBrokersRepository
    {
        private readonly IVisibleEnabledLinkedAccountRepository _accountRepository;
        private readonly IRepositoryItemsCollection<BrokerAccountSelectorItem> _items;

        public BrokersRepository(IVisibleEnabledLinkedAccountRepository accountRepository, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
            : base(accountRepository)
        {
            _accountRepository = accountRepository;
            _items = repositoryItemsCollectionFactory.Create<BrokerAccountSelectorItem>();
            _items.AddRange(accountRepository.Accounts.Select(account => new BrokerAccountSelectorItem(account)));
            _accountRepository.Accounts.ItemsAdded += OnAccountsAdded;
            _accountRepository.Accounts.ItemsRemoved += OnAccountsRemoved;
            _accountRepository.Accounts.Cleared += OnAccountsCleared;
        }

        public IRepositoryItems<BrokerAccountSelectorItem> Items => _items;

        private void OnAccountsAdded(IReadOnlyCollection<ICIdTraderAccount> accounts)
        {
            _items.AddRange(accounts.Select(account => new BrokerAccountSelectorItem(account)));
        }

        private void OnAccountsRemoved(IReadOnlyCollection<ICIdTraderAccount> accounts)
        {
            _items.RemoveRange(_items.Where(item => accounts.Contains(item.Account)).ToArray());
        }

        private void OnAccountsCleared()
        {
            _items.Clear();
        }

        public override void Dispose()
        {
            _accountRepository.Accounts.ItemsAdded -= OnAccountsAdded;
            _accountRepository.Accounts.ItemsRemoved -= OnAccountsRemoved;
            _accountRepository.Accounts.Cleared -= OnAccountsCleared;
            base.Dispose();
        }
    }
}
