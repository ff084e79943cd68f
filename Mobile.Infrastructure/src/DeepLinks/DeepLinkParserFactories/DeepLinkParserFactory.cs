/*
 * Picks the parser that handles a deep link, based on the link's leading prefix. The constructor
 * builds one parser per prefix, passing each the injected services and build flags it needs.
 * GetParser asks the prefix extractor for the prefix and looks it up in that table. The signal and
 * symbol keys come from the parsers' own Prefix constants, so the table and those parsers always
 * agree on the key.
 */
#nullable enable

using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.DeepLinks;
using Mobile.Domain.Parameters;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.User;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories
{
	/// <summary>
	/// As a singleton, every GetParser call gets the same parser instances, so any state a parser
	/// keeps carries over between links.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IDeepLinkParserFactory))]
	public class DeepLinkParserFactory : IDeepLinkParserFactory
	{
		private readonly IDeepLinkPrefixExtractor _deepLinkPrefixExtractor;
		private readonly Dictionary<string, ISpecificPrefixDeepLinkParser> _parsers;

		/// <summary>
		/// The tutorial state machine is passed through as Lazy, so creating this factory does not
		/// resolve it. The chat parser is the only entry that is injected rather than created here.
		/// </summary>
		public DeepLinkParserFactory(
			IBuildConfiguration buildConfiguration,
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IChatDeepLinkParser chatDeepLinkParser,
			Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
			ITutorialPersistenceService tutorialPersistenceService,
			IFundsManagementBackStackService fundsManagementBackStackService,
			MarketRangeViewModelMemento createOrderMarketRangeViewModelMemento,
			IUserTimeOffsetService userTimeOffsetService,
			IDeepLinkPrefixExtractor deepLinkPrefixExtractor,
			IToastService toastService)
		{
			_deepLinkPrefixExtractor = deepLinkPrefixExtractor;

			// Keys are the prefixes returned by the prefix extractor and match exactly. A prefix
			// with no entry makes GetParser throw. Each parser is created once and shared, because
			// the factory is a singleton.
			_parsers = new Dictionary<string, ISpecificPrefixDeepLinkParser>
			{
				["watchlists"] = new TradeAppDeepLinkParser(TradeTabs.Watchlists),
				["history"] = new TradeAppDeepLinkParser(TradeTabs.History),
				["transactions"] = new TradeAppDeepLinkParser(TradeTabs.Transactions),
				["search"] = new SearchDeepLinkParser(),
				["tutorial"] = new TutorialDeepLinkParser(tutorialStateMachineLazy, tutorialPersistenceService),
				["price-alerts"] = new PriceAlertsDeepLinkParser(),
				["accounts"] = new AccountsDeepLinkParser(buildConfiguration.IsElronexBroker),
				["positions"] = new PositionsDeepLinkParser(),
				["orders"] = new OrdersDeepLinkParser(),
				[SymbolDeepLinkParser.Prefix] = new SymbolDeepLinkParser(),
				["funds"] = new FundsDeepLinkParser(fundsManagementBackStackService),
				["deposit"] = new DepositDeepLinkParser(fundsManagementBackStackService, buildConfiguration.IsElronexBroker),
				["chat"] = chatDeepLinkParser,
				["copy"] = new CopyDeepLinkParser(brokerConfigurationRepository),
				["deal"] = new DealLinkParser(),
				[SignalDeepLinkParser.Prefix] = new SignalDeepLinkParser(createOrderMarketRangeViewModelMemento, userTimeOffsetService),
				["invite"] = new InviteDeepLinkParser(),
				["algo"] = new AutomateDeepLinkParser(),
				["settings"] = new SettingsLinkParser()
			};

			// The UI-test prefix exists only in test-tool builds; elsewhere such links fail as
			// unknown.
			if (buildConfiguration.ShowTestTools)
			{
				// Add, unlike the indexer entries above, throws ArgumentException if this prefix
				// equals a key already in the table.
				_parsers.Add(
					UITestsStartedLinkParser.Prefix,
					new UITestsStartedLinkParser(buildConfiguration, toastService));
			}
		}

		public ISpecificPrefixDeepLinkParser GetParser(string uri)
		{
			// If the extractor returned null, TryGetValue would throw ArgumentNullException
			// instead of InvalidDeepLinkException.
			string prefix = _deepLinkPrefixExtractor.ExtractPrefix(uri);

			if (_parsers.TryGetValue(prefix, out ISpecificPrefixDeepLinkParser result))
			{
				return result;
			}

			// The message carries the whole URI, not just the prefix that failed to match.
			throw new InvalidDeepLinkException($"Failed to find parser for uri: {uri}");
		}
	}
}
