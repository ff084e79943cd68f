/*
 * Builds the check-box tree for the blotter filter screen. Every node is bound to the given
 * mutable filter through filter options, and each option maps a label to one or more blotter item
 * types. Groups come out in a fixed order: market analysis and broker messages first; then trading
 * accounts, trading events and transactions when the static ShowTradingEvents flag is set; then
 * the copy group when broker configuration enables copying; and the Pellaro group last. Broker
 * configuration is read each time groups are built, so a rebuild after a culture change picks up
 * its current state.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Core.BrokerConfiguration;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	[Export(typeof(IFilterGroupViewModelCollectionFactory), InstanceKind.Single)]
	public partial class FilterGroupViewModelCollectionFactory : IFilterGroupViewModelCollectionFactory
	{
		/// <summary>
		/// A mutable static shared by every instance. It defaults to false, which leaves out the
		/// trading account, trading event and transaction groups.
		/// </summary>
		public static bool ShowTradingEvents;

		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IFilterOptionFactory _filterOptionFactory;
		private readonly IFilterGroupViewModelFactory _groupFactory;
		private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
		private readonly IBlotterFilterOptionViewModelFactory _optionViewModelFactory;
		private readonly ITradingAccountsFilterGroupFactory _tradingAccountsFilterGroupFactory;

		public FilterGroupViewModelCollectionFactory(IFilterGroupViewModelFactory groupFactory,
			IBrokerConfigurationRepository brokerConfigurationRepository, IFilterOptionFactory filterOptionFactory,
			ITradingAccountsFilterGroupFactory tradingAccountsFilterGroupFactory, IBuildConfiguration buildConfiguration,
			IBlotterFilterOptionViewModelFactory optionViewModelFactory, ILoginableLinkedAccountRepository loginableLinkedAccountRepository)
		{
			_groupFactory = groupFactory;
			_filterOptionFactory = filterOptionFactory;
			_tradingAccountsFilterGroupFactory = tradingAccountsFilterGroupFactory;
			_buildConfiguration = buildConfiguration;
			_optionViewModelFactory = optionViewModelFactory;
			_loginableLinkedAccountRepository = loginableLinkedAccountRepository;
			_brokerConfigurationRepository = brokerConfigurationRepository;
		}

		public IReadOnlyCollection<ICheckBoxTreeViewModel> CreateGroups(IMutableFilter filter)
		{
			// Materialising runs the iterator once, so each configuration check happens at call
			// time and callers get a fixed collection that they later dispose.
			return CreateGroupsEnumerable(filter).ToArray();
		}

		private IEnumerable<ICheckBoxTreeViewModel> CreateGroupsEnumerable(IMutableFilter filter)
		{
			// Market analysis and broker messages are included whatever the configuration says.
			yield return CreateMarketAnalysisGroup(filter);

			yield return CreateBrokerMessagesItem(filter);

			if (ShowTradingEvents)
			{
				// The trading accounts group comes from its own factory rather than from the
				// generic group factory.
				yield return _tradingAccountsFilterGroupFactory.Create(filter);
				yield return CreateTradingEventsGroup(filter);
				yield return CreateTransactionsGroup(filter);
			}

			if (IsCopyEnabled())
			{
				yield return CreateCopyGroup(filter);
			}

			yield return CreatePellaroGroup(filter);
		}

		private IEnumerable<IFilterOption> CreateMarketAnalysisOptions(IMutableFilter filter)
		{
			yield return _filterOptionFactory.CreateTypeOption(filter, MobileStrings.CalendarEvents,
				BlotterItemType.EconomicCalendarItem);
			// Autochartist and Trading Central are checked against the current broker
			// configuration only. The copy group differs: in cross-broker builds it looks at every
			// linked broker.
			if (IsAutochartistsEnabled())
			{
				yield return _filterOptionFactory.CreateSymbolAliasesOption(filter, "Autochartist",
					BlotterItemType.AutochartistMessage);
			}

			if (IsTradingCentralEnabled())
			{
				yield return _filterOptionFactory.CreateSymbolAliasesOption(filter, "Trading Central",
					BlotterItemType.TradingCentralMessage);
			}

			// One option can cover several item types. Here a single Financial News check box
			// covers articles both with and without images.
			yield return _filterOptionFactory.CreateTypeOption(filter, MobileStrings.FinancialNews,
				BlotterItemType.ArticleWithoutImage, BlotterItemType.ArticleWithImage);
			yield return _filterOptionFactory.CreateTypeOption(filter, MobileStrings.CryptoNews,
				BlotterItemType.CryptoArticleWithImage, BlotterItemType.CryptoArticleWithoutImage);
		}

		private ICheckBoxTreeViewModel CreatePellaroGroup(IMutableFilter filter)
		{
			// Holds two options, login and account creation, and is always the last group.
			return _groupFactory.Create(MobileStrings.MiriNexIdEvents,
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.LoginAsNoun, BlotterItemType.LoginItem),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.AccountCreated, BlotterItemType.AccountRegistration));
		}

		/// <summary>
		/// One row for all broker messages; its settings button (per-broker choice) shows only in
		/// cross-broker builds.
		/// </summary>
		private ICheckBoxTreeViewModel CreateBrokerMessagesItem(IMutableFilter filter)
		{
			return _optionViewModelFactory.Create(_filterOptionFactory.CreateBrokerMessagesGroupOption(filter,
				MobileStrings.FilterGroupBrokerMessages, _buildConfiguration.CrossBrokerType != CrossBrokerType.None,
				BlotterItemType.BrokerMessage));
		}

		private ICheckBoxTreeViewModel CreateCopyGroup(IMutableFilter filter)
		{
			// Strategies gathers provider and following events, and Copiers gathers follower
			// events and fund movements. Each is one option built over all of its listed types.
			return _groupFactory.Create(MobileStrings.CopyAppName,
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.Strategies,
					BlotterItemType.CopyStrategyProviderCreated, BlotterItemType.CopyStrategyProviderChanged,
					BlotterItemType.CopyStrategyProviderStarted, BlotterItemType.CopyStrategyProviderStopped,
					BlotterItemType.CopyStrategyProviderRemoved, BlotterItemType.CopyFollowingCreated,
					BlotterItemType.CopyFollowingStarted, BlotterItemType.CopyFollowingStopped,
					BlotterItemType.CopyFollowingStrategyProviderStopped, BlotterItemType.CopyFollowingStrategyProviderResumed,
					BlotterItemType.CopyFollowingStrategyProviderRemoved),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.Copiers,
					BlotterItemType.CopyFollowerCreatedCopying, BlotterItemType.CopyFollowerStartedCopying,
					BlotterItemType.CopyFollowerStoppedCopying, BlotterItemType.CopyFollowerAddedFunds,
					BlotterItemType.CopyFollowerWithdrewFunds));
		}

		private ICheckBoxTreeViewModel CreateTransactionsGroup(IMutableFilter filter)
		{
			var baseDepositTypes = new List<BlotterItemType> {BlotterItemType.DepositRequest};
			var baseTransactionTypes = new List<BlotterItemType> {BlotterItemType.WithdrawalRequest};
			// With copying enabled, Deposit also covers manager profit deposits and Withdrawal
			// also covers manager fee withdrawals. Otherwise each option has a single type:
			// DepositRequest or WithdrawalRequest.
			if (IsCopyEnabled())
			{
				baseDepositTypes.Add(BlotterItemType.ManagerProfitDeposit);
				baseTransactionTypes.Add(BlotterItemType.ManagerFeeWithdrawal);
			}

			return _groupFactory.Create(MobileStrings.Transactions,
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.DepositAsNoun, baseDepositTypes.ToArray()),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.WithdrawalAsNoun,
					baseTransactionTypes.ToArray()));
		}

		private ICheckBoxTreeViewModel CreateTradingEventsGroup(IMutableFilter filter)
		{
			return _groupFactory.Create(MobileStrings.TradingNotification_TradingEvents,
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.MarketOrderFilled,
					BlotterItemType.OrderFilledItem),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.PendingOrderFilled,
					BlotterItemType.PendingOrderFilledItem),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.PositionModified,
					BlotterItemType.PositionModifiedItem),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.PositionClosed,
					BlotterItemType.PositionClosedItem),
				_filterOptionFactory.CreateTypeOption(filter, MobileStrings.PendingOrderRejected,
					BlotterItemType.PendingOrderRejectedItem));
		}

		private ICheckBoxTreeViewModel CreateMarketAnalysisGroup(IMutableFilter filter)
		{
			// Options are materialised into an array because the group factory takes them as a
			// params array.
			return _groupFactory.Create(MobileStrings.MarketAnalysis, CreateMarketAnalysisOptions(filter).ToArray());
		}

		private bool IsCopyEnabled()
		{
			return DoesBrokerConfigurationAllowsOption(configuration => configuration.IsCopyEnabled);
		}

		private bool IsAutochartistsEnabled()
		{
			return _brokerConfigurationRepository.CurrentBrokerConfiguration.ShowAutochartists;
		}

		private bool IsTradingCentralEnabled()
		{
			return _brokerConfigurationRepository.CurrentBrokerConfiguration.ShowTradingCentral;
		}

		private bool DoesBrokerConfigurationAllowsOption(System.Func<IBrokerConfiguration, bool> optionAvailabilityGetter)
		{
			// In cross-broker builds, the option counts as allowed if any broker that has a
			// loginable linked account allows it. For example, linked accounts at brokers A and B
			// with copying enabled only for B gives true. With no linked accounts, no
			// configuration matches and the result is false.
			if (_buildConfiguration.CrossBrokerType != CrossBrokerType.None)
			{
				return _brokerConfigurationRepository.Set
					.Where(config =>
						_loginableLinkedAccountRepository.Accounts.Any(a => a.BrokerName == config.Key))
					.Select(config => config.Value)
					.ToArray()
					.Any(optionAvailabilityGetter);
			}

			// Single-broker builds consult only the current broker's configuration.
			return optionAvailabilityGetter(_brokerConfigurationRepository.CurrentBrokerConfiguration);
		}
	}
}
