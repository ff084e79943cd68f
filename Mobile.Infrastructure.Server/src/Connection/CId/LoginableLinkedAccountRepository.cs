/*
 * Filters the enabled linked accounts a second time, keeping only those that have a trader token.
 * In Legacy cross-broker mode it also drops OAuth-broker accounts until the logged-in user's email
 * is confirmed. Lookups search this filtered view and return the first match. Updates arrive
 * through the enabled repository's AccountUpdated, so a change flows from the account through that
 * repository to this one, each layer refreshing its own filter.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using System;
using System.Linq;

namespace Mobile.Infrastructure.Server.Connection.CId
{
	[Export(InstanceKind.Instance, typeof(ILoginableLinkedAccountRepository), typeof(ILoginableCachedAccountRepository))]
	public sealed class LoginableLinkedAccountRepository : ReadyStatusWrapper, ILoginableLinkedAccountRepository, ILoginableCachedAccountRepository
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
		private readonly IEnabledLinkedAccountRepository _enabledLinkedAccountRepository;
		private readonly IFilteredRepositoryItemsCollection<ICIdTraderAccount> _filteredAccounts;

		public LoginableLinkedAccountRepository(IEnabledLinkedAccountRepository enabledLinkedAccountRepository,
			IBuildConfiguration buildConfiguration, ICIdLoggedInUserService cIdLoggedInUserService,
			IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
			: base(enabledLinkedAccountRepository)
		{
			_enabledLinkedAccountRepository = enabledLinkedAccountRepository;
			_buildConfiguration = buildConfiguration;
			_cIdLoggedInUserService = cIdLoggedInUserService;
			_filteredAccounts = filteredRepositoryItemsCollectionFactory.Create(enabledLinkedAccountRepository.Accounts,
				new RepositoryItemsRelayFilter<ICIdTraderAccount>(IsAccountLoginable));
			enabledLinkedAccountRepository.AccountUpdated += OnAccountUpdated;
		}

		public IRepositoryItems<ICIdTraderAccount> Accounts => _filteredAccounts;

		/// <summary>
		/// Each overload returns the first match in enumeration order, or null when none matches.
		/// More arguments narrow the match, and string keys are compared with ==, which is
		/// case-sensitive.
		/// </summary>
		public ICIdTraderAccount? FindTraderAccount(long traderLogin)
		{
			return Accounts.FirstOrDefault(c => c.TraderLogin == traderLogin);
		}

		public ICIdTraderAccount? FindTraderAccount(long traderLogin, string plantId)
		{
			return Accounts.FirstOrDefault(c => c.TraderLogin == traderLogin && c.PlantId == plantId);
		}

		public ICIdTraderAccount? FindTraderAccount(long traderLogin, string environment, string plantId)
		{
			return Accounts.FirstOrDefault(
				c => c.TraderLogin == traderLogin && c.Environment == environment && c.PlantId == plantId);
		}

		public ICIdTraderAccount? FindTraderAccount(string brokerName, long traderLogin)
		{
			return Accounts.FirstOrDefault(c => c.TraderLogin == traderLogin && c.BrokerName == brokerName);
		}

		public event Action<ICIdTraderAccount> AccountUpdated;

		private bool IsAccountLoginable(ICIdTraderAccount account)
		{
			// An account without a trader token is never loginable, whatever the build or user
			// state.
			if(account.TraderToken.IsNullOrEmpty())
			{
				return false;
			}

			// Example: in Legacy mode with no logged-in user, the ?? yields false, so the user
			// counts as unconfirmed and an OAuth-broker account is excluded. Outside Legacy mode
			// this test is skipped.
			if(_buildConfiguration.CrossBrokerType == CrossBrokerType.Legacy
				&& !(_cIdLoggedInUserService.LoggedInUser?.IsEmailConfirmed ?? false)
				&& account.IsOAuthBroker)
			{
				return false;
			}

			return true;
		}

		private void OnAccountUpdated(ICIdTraderAccount account)
		{
			// Refreshing first makes Contains reflect this layer's filter, so AccountUpdated fires
			// only for accounts that are still loginable after the change.
			_filteredAccounts.Refresh();

			if(_filteredAccounts.Contains(account))
			{
				AccountUpdated.Raise(account);
			}
		}
	}
}
