using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Copy.Followers.Account
{
    /// <summary>
    /// The accounts that can be parents of followers: the linked accounts of all brokers. Ready
    /// while the CId connection is ready, as the accounts come with the CId login.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyAccountsRepository))]
    public class CopyAccountsRepository : ReadyStatusProviderBase, ICopyAccountsRepository, IDisposable
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        public CopyAccountsRepository(IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            Accounts = accountsFromAllBrokersRepository.AllLinkedAccounts;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.IsReadyChanged += UpdateIsReady;
            UpdateIsReady();
        }

        public IRepositoryItems<ICIdTraderAccount> Accounts { get; }

        public void Dispose()
        {
            _cIdMainConnectionStatusProvider.IsReadyChanged -= UpdateIsReady;
        }

        private void UpdateIsReady()
        {
            IsReady = _cIdMainConnectionStatusProvider.IsReady;
        }
    }
}
