/*
 * Maps a requested service type to its registrations for a fixed set of services, with one lookup
 * method for each bucket from 405 to 413 in the partial CompileTimeRegistrations class. Each
 * method compares the requested type's FullName with string literals in turn. On the first equal
 * name it returns CreateRegistrations called with an implementation type, an InstanceKind, an
 * Owned value and the array of service types that implementation is exposed as. If no name is
 * equal it returns EmptyArray. The methods keep no state of their own, so the order in which they
 * are called doesn't matter, and the CA1812 analyzer warning is off for the rest of the file.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
#pragma warning disable CA1812
namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations: ICompileTimeRegistrations
	{
		/// <summary>
		/// Bucket 405 lookup, holding five names. In C#, == between strings is ordinal and
		/// case-sensitive, so a name that differs only in letter case does not match. A null
		/// serviceType throws NullReferenceException when FullName is read. A type whose FullName
		/// is null, such as a generic type parameter, equals none of the literals and falls through
		/// to EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations405(System.Type serviceType)
		{
			// Unlike the typeof operands, the compiler does not check this literal. If the
			// interface is renamed or moved, the string no longer matches, the build still
			// succeeds, and the lookup quietly returns EmptyArray. FullName leaves out the
			// assembly, so a same-named type from another assembly would match too. A nested
			// type's name uses '+' between the outer and inner names.
			if (serviceType.FullName == "Mobile.Domain.Repositories.BrokerNames.IUniqueBrokerNamesRepository")
				return CreateRegistrations(typeof(Mobile.Domain.Repositories.BrokerNames.UniqueBrokerNamesRepository), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Repositories.BrokerNames.IUniqueBrokerNamesRepository) });
			// In every entry the literal names one of the types in the service array, not
			// necessarily the implementation type.
			if (serviceType.FullName == "Mobile.Domain.Copy.Roi.IRoiCalculator")
				return CreateRegistrations(typeof(Mobile.Domain.Copy.Roi.RoiCalculator), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Copy.Roi.IRoiCalculator) });
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.ISymbolByTradingCentralAliasLoader")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SymbolByTradingCentralAliasLoader), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.Symbol.ISymbolByTradingCentralAliasLoader) });
			// The first non-singleton entry. Across all nine methods, every InstanceKind.Singleton
			// entry is paired with Owned.TransientOnly, and every
			// InstanceKind.PerApplicationLifetimeScope entry is paired with
			// Owned.InstancePerOwned. Changing one value of a pair without the other would break a
			// rule that all fifty entries in the file follow.
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount.IAutoCreateDemoAccountService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount.AutoCreateDemoAccountService), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount.IAutoCreateDemoAccountService) });
			// A Domain interface is served by an Infrastructure class. The requested name and the
			// implementation namespace need not agree, so take the target from the first typeof,
			// not from the string.
			if (serviceType.FullName == "Mobile.Domain.Chart.IChartUploadService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.ChartUploadService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Chart.IChartUploadService) });
			// Reached when none of the five literals equals the name, which costs five string
			// comparisons. A name is found only by the method whose list contains it.
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 406 lookup, built the same way with six names. No two checks in a method test the
		/// same literal, so reordering them does not change which entry is returned.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations406(System.Type serviceType)
		{
			// One of three entries in the file whose implementation is exposed as two services.
			// Only IAccountsFromAllBrokersRepository is tested here, so passing
			// ICachedTraderAccountsFromAllBrokersRepository to this method returns EmptyArray.
			// Both service types still travel in the single array passed to CreateRegistrations.
			if (serviceType.FullName == "Mobile.Domain.Repositories.Account.IAccountsFromAllBrokersRepository")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.AccountsFromAllBrokersRepository), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Repositories.Account.IAccountsFromAllBrokersRepository), typeof(Mobile.Domain.Repositories.Account.ICachedTraderAccountsFromAllBrokersRepository) });
			if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.IReferralDeeplinkHandler")
				return CreateRegistrations(typeof(Mobile.Infrastructure.DeepLinks.ReferralDeeplinkHandler), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.DeepLinks.IReferralDeeplinkHandler) });
			if (serviceType.FullName == "Mobile.Domain.Application.Configuration.IDynamicBrokerConfigurationSetProvider")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Application.Configuration.DynamicBrokerConfigurationSetProvider), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Application.Configuration.IDynamicBrokerConfigurationSetProvider) });
			if (serviceType.FullName == "Mobile.ViewModels.Commands.SkipQuickClickCommand.ISkipQuickClickCommandFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Commands.SkipQuickClickCommand.SkipQuickClickCommandFactory), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Commands.SkipQuickClickCommand.ISkipQuickClickCommandFactory) });
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModelFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.NewMarketOrderTabViewModelFactory), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.INewMarketOrderTabViewModelFactory) });
			// A view model uses the lifetime-scope pairing rather than Singleton. The same holds
			// for the other view model, command and tutorial state entries, while the factories,
			// translators and most services here are singletons.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.IBrokerNewsItemViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.BrokerNewsItemViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.IBrokerNewsItemViewModel) });
			// Six literal checks precede this fallback, so an unlisted name costs six comparisons.
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 407 lookup with six names, mixing four singleton entries with two lifetime-scope
		/// entries.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations407(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Connection.Handlers.Outbound.Handshake.ICIdUpgradeToProtobufHandshakeGenerator")
				return CreateRegistrations(typeof(Mobile.Connection.Handlers.Outbound.Handshake.CIdUpgradeToProtobufHandshakeGenerator), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Connection.Handlers.Outbound.Handshake.ICIdUpgradeToProtobufHandshakeGenerator) });
			if (serviceType.FullName == "Mobile.Infrastructure.Persistence.PersistenceService.IMementoFileStorage")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Persistence.PersistenceService.MementoFileStorage), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Persistence.PersistenceService.IMementoFileStorage) });
			// The service lives in Mobile.Domain.CId, but the implementation lives in
			// Mobile.Infrastructure.Connection, so the namespace of the string does not give the
			// namespace of the class.
			if (serviceType.FullName == "Mobile.Domain.CId.ILoginScreenService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.LoginScreenService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.CId.ILoginScreenService) });
			if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.IPartnerTransactionCollectionViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.PartnerTransactionCollectionViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.IPartnerTransactionCollectionViewModel) });
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.Ellipse.ITappedInEllipseBorderService")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Panels.Drawings.Ellipse.TappedInEllipseBorderService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Chart.Panels.Drawings.Ellipse.ITappedInEllipseBorderService) });
			// The longest literal in the file. Every character must equal FullName exactly, so a
			// typo here only shows up as an EmptyArray result at run time.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForMarketOrderValueSource")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.PlaceOrderButtonDescriptionForMarketOrderValueSource), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources.IPlaceOrderButtonDescriptionForMarketOrderValueSource) });
			// Fallback after six comparisons.
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 408 lookup with seven names, the most of any method here together with bucket
		/// 411.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations408(System.Type serviceType)
		{
			// The storage uses the lifetime-scope pairing, while IMarketDepthModelFactory in
			// bucket 411 is registered as a Singleton. Related services may therefore sit in
			// different methods with different lifetimes.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelStorage")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.MarketDepthModelStorage), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelStorage) });
			if (serviceType.FullName == "Mobile.Infrastructure.Server.EconomicCalendar.Loader.IEconomicCalendarEventsLoader")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.EconomicCalendar.Loader.EconomicCalendarEventsLoader), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.EconomicCalendar.Loader.IEconomicCalendarEventsLoader) });
			// The interface is in Mobile.ViewModels.Services.Navigation, while the implementation
			// is in Mobile.Infrastructure.Services.
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IUIThreadViewShownEventSource")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Services.UIThreadViewShownEventSource), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Services.Navigation.IUIThreadViewShownEventSource) });
			if (serviceType.FullName == "Mobile.Infrastructure.CId.Chat.IProtoCIdMessageToChatMessageTranslator")
				return CreateRegistrations(typeof(Mobile.Infrastructure.CId.Chat.ProtoCIdMessageToChatMessageTranslator), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.CId.Chat.IProtoCIdMessageToChatMessageTranslator) });
			if (serviceType.FullName == "Mobile.Infrastructure.Automate.IAlgoFileDelayDialogIfNeededService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Automate.AlgoFileDelayDialogIfNeededService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Automate.IAlgoFileDelayDialogIfNeededService) });
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IPendingOrderDetailsViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.PendingOrderDetailsViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.IPendingOrderDetailsViewModel) });
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IDealViewModelComparerFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealViewModelComparerFactory), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.History.IDealViewModelComparerFactory) });
			// An unlisted name passes all seven checks before reaching this line.
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 409 lookup with four names, alternating between the lifetime-scope and singleton
		/// pairings.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations409(System.Type serviceType)
		{
			// A Domain tutorial-state interface is implemented in Infrastructure with the
			// lifetime-scope pairing, like the other state and view model entries.
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITopUpTheBalanceTutorialState")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TopUpTheBalanceTutorialState), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ITopUpTheBalanceTutorialState) });
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.Copy.IGetTraderAccountService")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.Copy.GetTraderAccountService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Blotter.Translators.Copy.IGetTraderAccountService) });
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems.IMainPanelExitFullScreenToolbarItemViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems.MainPanelExitFullScreenToolbarItemViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.ToolbarItems.IMainPanelExitFullScreenToolbarItemViewModel) });
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee.IDealDepositToUsdRateProvider")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee.DealDepositToUsdRateProvider), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee.IDealDepositToUsdRateProvider) });
			// Fallback after four comparisons.
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 410 lookup with six names: three singletons first, then three lifetime-scope
		/// entries.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations410(System.Type serviceType)
		{
			// Both the interface and the implementation are in Mobile.Domain.Symbols.Quotes.Vwap,
			// so no Infrastructure type is involved.
			if (serviceType.FullName == "Mobile.Domain.Symbols.Quotes.Vwap.IConvertSizeToVolumeValueSourceFactory")
				return CreateRegistrations(typeof(Mobile.Domain.Symbols.Quotes.Vwap.ConvertSizeToVolumeValueSourceFactory), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Symbols.Quotes.Vwap.IConvertSizeToVolumeValueSourceFactory) });
			if (serviceType.FullName == "Mobile.Domain.Chart.ITimeFramePeriodsService")
				return CreateRegistrations(typeof(Mobile.Domain.Chart.TimeFramePeriodsService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Chart.ITimeFramePeriodsService) });
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.ITotalEstimatedNetWorthTranslator")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.TotalEstimatedNetWorthTranslator), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.ProfileManagement.Translation.ITotalEstimatedNetWorthTranslator) });
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Fix.ISymbolFixPropertiesProvider")
				return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.Info.Providers.Fix.SymbolFixPropertiesProvider), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Symbols.Info.Providers.Fix.ISymbolFixPropertiesProvider) });
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSentimentsCardViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewSentimentsCardViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewSentimentsCardViewModel) });
			// Commands such as this one use the lifetime-scope pairing. So do IEditSymbolsCommand
			// and IShowCurrentBrokerConfigurationCommand in the later buckets.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.ILogoutCommand")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.LogoutCommand), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.ILogoutCommand) });
			// Fallback after six comparisons.
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 411 lookup with seven names: three singletons followed by four lifetime-scope
		/// entries.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations411(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Positions.IProtoTrailingSLChangedEventSource")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Positions.ProtoTrailingSLChangedEventSource), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.Repositories.Positions.IProtoTrailingSLChangedEventSource) });
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelFactory")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.MarketDepthModelFactory), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage.IMarketDepthModelFactory) });
			if (serviceType.FullName == "Mobile.ViewModels.Dialogs.NotAllowedInLocation.INotAllowedInLocationDialogService")
				return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.NotAllowedInLocation.NotAllowedInLocationDialogService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Dialogs.NotAllowedInLocation.INotAllowedInLocationDialogService) });
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IEditSymbolsCommand")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.EditSymbolsCommand), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands.IEditSymbolsCommand) });
			// The only entry whose literal names a concrete class instead of an interface. The
			// registration exposes both IPriceAlertViewModel and PriceAlertViewModel, but here
			// only the class name is matched, so asking this method for IPriceAlertViewModel
			// returns EmptyArray.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IPriceAlertViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.PriceAlerts.PriceAlertViewModel) });
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.IStrategyProvidersShareToolbarItemViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.StrategyProvidersShareToolbarItemViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems.IStrategyProvidersShareToolbarItemViewModel) });
			// The last check in this method. Any name not equal to one of the seven literals above
			// ends at EmptyArray after seven comparisons.
			if (serviceType.FullName == "Mobile.ViewModels.Accounts.ITradingAccountViewModel")
				return CreateRegistrations(typeof(Mobile.ViewModels.Accounts.TradingAccountViewModel), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Accounts.ITradingAccountViewModel) });
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 412 lookup, the smallest here with three names, all singletons paired with
		/// TransientOnly.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations412(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Watchlist.IWatchlistCollectionStateProvider")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.WatchlistCollectionStateProvider), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.IWatchlistCollectionStateProvider) });
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.Ticks.ITickDataTranslator")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.ChartSource.Ticks.TickDataTranslator), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.ChartSource.Ticks.ITickDataTranslator) });
			if (serviceType.FullName == "Mobile.ViewModels.Commands.CommandViewModel.ICommandViewModelFactory")
				return CreateRegistrations(typeof(Mobile.ViewModels.Commands.CommandViewModel.CommandViewModelFactory), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Commands.CommandViewModel.ICommandViewModelFactory) });
			// Fallback after three comparisons.
			return EmptyArray;
		}
		/// <summary>
		/// Bucket 413 lookup with six names, five of them singletons.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations413(System.Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Drawings.IShapePresentedInSheetPanelService")
				return CreateRegistrations(typeof(Mobile.Domain.Drawings.ShapePresentedInSheetPanelService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Drawings.IShapePresentedInSheetPanelService) });
			// SpotQuoteClient is exposed as both ISpotQuoteSubscriptionClient and
			// ISpotQuoteReceiveClient, but only the subscription interface is tested here. The
			// implementation sits in Mobile.Infrastructure.Server.Symbol, one namespace above both
			// of its interfaces.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteSubscriptionClient")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SpotQuoteClient), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteSubscriptionClient), typeof(Mobile.Infrastructure.Server.Symbol.Quotes.ISpotQuoteReceiveClient) });
			// The implementation's namespace, Server.Repositories.SymbolAliases, differs from the
			// Domain namespace of the interface, so the class cannot be found from the string
			// alone.
			if (serviceType.FullName == "Mobile.Domain.Symbols.Aliases.ILazySymbolAliasesRepository")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.SymbolAliases.LazySymbolAliasesRepository), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Domain.Symbols.Aliases.ILazySymbolAliasesRepository) });
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Translators.IProtoProviderItemTranslator")
				return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.ProtoProviderItemTranslator), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.Infrastructure.Blotter.Translators.IProtoProviderItemTranslator) });
			if (serviceType.FullName == "Mobile.ViewModels.Settings.Alerts.IDailyAccountStatusAlertNotificationService")
				return CreateRegistrations(typeof(Mobile.ViewModels.Settings.Alerts.DailyAccountStatusAlertNotificationService), InstanceKind.Singleton, Owned.TransientOnly, new System.Type[] { typeof(Mobile.ViewModels.Settings.Alerts.IDailyAccountStatusAlertNotificationService) });
			// The only lifetime-scope entry in this bucket, keeping the InstancePerOwned pairing
			// used by the other commands.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IShowCurrentBrokerConfigurationCommand")
				return CreateRegistrations(typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.ShowCurrentBrokerConfigurationCommand), InstanceKind.PerApplicationLifetimeScope, Owned.InstancePerOwned, new System.Type[] { typeof(Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools.IShowCurrentBrokerConfigurationCommand) });
			// Fallback after six comparisons. This is the end of the 405 to 413 range defined
			// here.
			return EmptyArray;
		}
	}
}
