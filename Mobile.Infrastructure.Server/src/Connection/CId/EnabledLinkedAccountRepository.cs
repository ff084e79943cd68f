/*
 * Exposes linked accounts from all brokers, kept only when the enabled-account service accepts
 * them. Accounts shared with the user are kept only when two build flags both allow them. The
 * filtered view is built on AllLinkedAccounts and refreshed whenever any account raises Updated.
 * AccountUpdated is re-raised only for accounts still in the view after that refresh. Ready status
 * follows the all-brokers repository.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using System;

namespace Mobile.Infrastructure.Server.Connection.CId
{
	[Export(InstanceKind.Instance, typeof(IEnabledLinkedAccountRepository))]
	public sealed class EnabledLinkedAccountRepository : ReadyStatusWrapper, IEnabledLinkedAccountRepository
	{
		private readonly IAvailableTradingAccountsRepository _availableTradingAccountsRepository;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IEnabledAccountService _enabledAccountService;
		private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredAccounts;
		private readonly ISharingStatusDetectionService _sharingStatusDetectionService;

		public EnabledLinkedAccountRepository(IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
			IBuildConfiguration buildConfiguration, IEnabledAccountService enabledAccountService,
			ISharingStatusDetectionService sharingStatusDetectionService,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
			: base(accountsFromAllBrokersRepository)
		{
			_buildConfiguration = buildConfiguration;
			_enabledAccountService = enabledAccountService;
			_sharingStatusDetectionService = sharingStatusDetectionService;
			var allAccounts = accountsFromAllBrokersRepository.AllLinkedAccounts;
			_filteredAccounts = filteredRepositoryItemsCollectionFactory.Create(allAccounts,
				new RepositoryItemsRelayFilter<ICIdTraderAccount>(IsAccountLoginable));
			ObserveUpdates(allAccounts);
			// Accounts added later get the same Updated handler as those present at construction;
			// each lambda captures its own account.
			allAccounts.ItemsAdded += ObserveUpdates;
		}

		public IRepositoryItems<ICIdTraderAccount> Accounts => _filteredAccounts;

		public event Action<ICIdTraderAccount> AccountUpdated;

		private bool IsAccountLoginable(ICIdTraderAccount account)
		{
			// Both tests must pass; an account that is not enabled is excluded whatever its
			// sharing status.
			return _enabledAccountService.IsEnabled(account) && CheckIfSharedWithMeAccountIsVisible(account);
		}

		private bool CheckIfSharedWithMeAccountIsVisible(ICIdTraderAccount account)
		{
			var sharingStatus = _sharingStatusDetectionService.GetStatus(account);
			// Example: a SharedWithMe account passes only when IsSharedWithMeAccountsAreVisible
			// and IsSharedAccessEnabled are both true; an account with any other status passes
			// regardless of either flag.
			return sharingStatus != AccountSharingStatus.SharedWithMe
				|| (_buildConfiguration.IsSharedWithMeAccountsAreVisible && _buildConfiguration.IsSharedAccessEnabled);
		}

		private void ObserveUpdates(System.Collections.Generic.IReadOnlyCollection<ICIdTraderAccount> accounts)
		{
			foreach (var account in accounts)
			{
				account.Updated += () => OnAccountUpdated(account);
			}
		}

		private void OnAccountUpdated(ICIdTraderAccount account)
		{
			// Refreshing first makes Contains reflect the account's new state. An account that
			// stops passing drops out with no event, while one that now passes raises
			// AccountUpdated.
			_filteredAccounts.Refresh();

			if(_filteredAccounts.Contains(account))
			{
				AccountUpdated.Raise(account);
			}
		}
	}
}
