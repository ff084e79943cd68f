/*
 * Maps a requested service type to its container registration for ten groups of service names,
 * with one private static method per group. Each method compares serviceType.FullName with string
 * literals using ordinal string equality. On the first match it returns what CreateRegistrations
 * builds from four inputs: the implementation type, an InstanceKind, an Owned flag and the service
 * types that registration serves. If nothing matches, it returns EmptyArray. The methods keep no
 * state of their own and can be called in any order. Only the literal acts as the lookup key: a
 * served type whose name is not itself a literal in these methods is not found by its own name.
 */
using System;
using Mobile.Domain.Symbols.Distances;
using Mobile.Infrastructure.Server.ChartSource.ServerTimeBars;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.Menu.Items.FollowUs;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;
using Mobile.Views.Drawings;
using Mobile.Domain.Repositories;
using Mobile.Domain.Blotter;
using Mobile.Infrastructure.Blotter.Services;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Crosshair.Magnetic;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Domain.EconomicCalendar;
using Mobile.Infrastructure.Connection.ValueSources;
using Mobile.Domain.Watchlist;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount;
using Mobile.AlgoModel.SymbolsApi.Big;
using Mobile.Domain.Analytic;
using Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Infrastructure.Server.ChartSource.RenkoBars;
using Mobile.Infrastructure.Server.ChartSource.RangeBars;
using Mobile.Infrastructure.CId.ELRONEX;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Server.GuiSettings.LocalStorage;
using Mobile.Infrastructure.Server.CreateAccount;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.Infrastructure.Blotter.Items;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Infrastructure.Server.Connection.CId.Translators;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Infrastructure.News;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;
using Mobile.Domain.User;
using Mobile.Infrastructure.Connection;
using Mobile.ViewModels.Services.Error;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ErrorScreens;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists;

namespace Mobile.Infrastructure.Container
{
	public partial class CompileTimeRegistrations
	{
		#region private

		/// <summary>
		/// Handles eight names and returns EmptyArray for anything else. A null serviceType throws
		/// NullReferenceException at the first FullName read. A type whose FullName is null, such
		/// as a generic type parameter, matches nothing, because string == with null on one side is
		/// false.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations112(Type serviceType)
		{
			// The key literal names the same interface that the registration serves, which is the
			// usual shape here. Because the key is a string and not a typeof, renaming or moving
			// IDistanceFactory without editing the literal compiles cleanly but makes this lookup
			// fall through to EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.Symbols.Distances.IDistanceFactory")
				return CreateRegistrations(typeof(DistanceFactory),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IDistanceFactory));
			// Keyed on a concrete class rather than an interface, so only a request for
			// HeikinAshiChartSource itself resolves here. It is one shared instance, marked owned.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.ServerTimeBars.HeikinAshiChartSource")
				return CreateRegistrations(typeof(HeikinAshiChartSource),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(HeikinAshiChartSource));
			// The implementation lives in a different namespace and is written relative to the
			// enclosing Mobile.Infrastructure namespace, as Connection.OAuth. Only the WebView
			// interface is served, so the concrete class cannot be requested by name here.
			if (serviceType.FullName == "Mobile.ViewModels.CId.WebView.IPartnerIdValueSource")
				return CreateRegistrations(typeof(Connection.OAuth.PartnerIdValueSource), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IPartnerIdValueSource));
			// In these methods, SingleInstance is paired with Owned.Yes in every entry except the
			// blotter repository further down. This chart view model follows that pairing.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.IChartNewPositionPrototypeViewModel")
				return CreateRegistrations(typeof(ChartNewPositionPrototypeViewModel),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IChartNewPositionPrototypeViewModel));
			// One shared filter instance serves every request for IIndicatorFilter, so all
			// consumers see the same object.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.AddIndicator.IIndicatorFilter")
				return CreateRegistrations(typeof(IndicatorFilter),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IIndicatorFilter));
			// A factory given fresh per injection and not owned. In all of these methods,
			// InstancePerInjection appears only with Owned.No.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.ISymbolStopLossViewModelValidatorFactory")
				return CreateRegistrations(typeof(SymbolStopLossViewModelValidatorFactory),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ISymbolStopLossViewModelValidatorFactory));
			// A menu item view model kept as one shared, owned instance and served only through
			// its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.FollowUs.IFollowUsMenuItemViewModel")
				return CreateRegistrations(typeof(FollowUsMenuItemViewModel),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IFollowUsMenuItemViewModel));
			// Same shape as the menu item above: one shared instance, marked owned, served under
			// its interface alone.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IFollowersEmailStatementsToolbarItemViewModel")
				return CreateRegistrations(typeof(FollowersEmailStatementsToolbarItemViewModel),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IFollowersEmailStatementsToolbarItemViewModel));
			// All three renderers in these methods (this one, the ellipse renderer and the
			// vertical line renderer) are per injection and not owned.
			if (serviceType.FullName == "Mobile.Views.Drawings.IDrawingRenderer")
				return CreateRegistrations(typeof(DrawingRenderer), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IDrawingRenderer));

			// Reached when no literal matched. This includes names handled by one of the other
			// nine methods, since each method tests only its own group.
			return EmptyArray;
		}
		/// <summary>
		/// Handles seven names. The literals are distinct, so the order of the tests changes only
		/// how many comparisons run before a hit, never which registration is returned.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations113(Type serviceType)
		{
			// The key is in Domain.Repositories, but the implementation sits under
			// Server.Connection.CId.GuiSettings, written relative to Mobile.Infrastructure. Each
			// of the two names must track its own declaration.
			if (serviceType.FullName == "Mobile.Domain.Repositories.ICrossBrokerAccountCreationGuiSettingsStorage")
				return CreateRegistrations(typeof(Server.Connection.CId.GuiSettings.CrossBrokerAccountCreationGuiSettingsStorage),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ICrossBrokerAccountCreationGuiSettingsStorage));
			// A formatter service created per injection and not owned, served only as its
			// interface.
			if (serviceType.FullName == "Mobile.Domain.Blotter.IBlotterSymbolValueFormatterService")
				return CreateRegistrations(typeof(BlotterSymbolValueFormatterService),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IBlotterSymbolValueFormatterService));
			if (serviceType.FullName == "Mobile.ViewModels.Commands.IMobileRelayCommandFactory")
				return CreateRegistrations(typeof(MobileRelayCommandFactory),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IMobileRelayCommandFactory));
			// The factory interface comes in through the Protections.ValueSources using directive,
			// and the concrete factory must be reachable through those directives too.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources.ITargetProtectionValueSourceFactory")
				return CreateRegistrations(typeof(TargetProtectionValueSourceFactory),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ITargetProtectionValueSourceFactory));
			// Kept as a single shared, owned instance, so every consumer of
			// IUIThreadPositionMinMaxProvider gets the same object.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IUIThreadPositionMinMaxProvider")
				return CreateRegistrations(typeof(UIThreadPositionMinMaxProvider),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IUIThreadPositionMinMaxProvider));
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Magnetic.IPriceMagneticAreaCalculationService")
				return CreateRegistrations(typeof(PriceMagneticAreaCalculationService),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IPriceMagneticAreaCalculationService));
			// One shared, owned instance. Compare this with the size view model factory further
			// down, which is per injection.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.IUISizeValueContextService")
				return CreateRegistrations(typeof(UISizeValueContextService),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IUISizeValueContextService));

			return EmptyArray;
		}
		/// <summary>
		/// Handles six names. The last entry differs in form and instance kind from the rest.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations114(Type serviceType)
		{
			// A translator created per injection and not owned. Only the interface name resolves
			// here.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IProtoDealToDealTranslator")
				return CreateRegistrations(typeof(ProtoDealToDealTranslator),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IProtoDealToDealTranslator));
			if (serviceType.FullName == "Mobile.Domain.EconomicCalendar.IMainNewsInfoProvider")
				return CreateRegistrations(typeof(MainNewsInfoProvider),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IMainNewsInfoProvider));
			// The key and the served interface are both in Connection.ValueSources, which the
			// using directives bring in.
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.ValueSources.IAuthenticationViewModelShownValueSource")
				return CreateRegistrations(typeof(AuthenticationViewModelShownValueSource), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IAuthenticationViewModelShownValueSource));
			// Found by the Mobile.Views.Drawings interface name. A fresh, not-owned renderer is
			// produced for each injection.
			if (serviceType.FullName == "Mobile.Views.Drawings.IEllipseRenderer")
				return CreateRegistrations(typeof(EllipseRenderer), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IEllipseRenderer));
			if (serviceType.FullName == "Mobile.Views.Drawings.IVerticalLineRenderer")
				return CreateRegistrations(typeof(VerticalLineRenderer),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IVerticalLineRenderer));

			// This is the only use of InstanceKind.FactoryImplicit in these methods, paired with
			// Owned.Yes. Every type is written with global:: because no using directive covers the
			// FxStreetNews namespace.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews.IFxStreetNewsItemViewModel")
				return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews.FxStreetNewsItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews.IFxStreetNewsItemViewModel));
			return EmptyArray;
		}
		/// <summary>
		/// Handles seven names. One entry serves two types, the interface and its concrete class.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations115(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolWrapperFactory")
				return CreateRegistrations(typeof(WatchlistSymbolWrapperFactory), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IWatchlistSymbolWrapperFactory));
			// One shared, owned provider, so every consumer reads context ids from the same
			// object.
			if (serviceType.FullName == "Mobile.Domain.Symbols.Quotes.ISubscriptionContextIdProvider")
				return CreateRegistrations(typeof(SubscriptionContextIdProvider), Core.Container.Attributes.InstanceKind.SingleInstance,
					Core.Container.Build.Owned.Yes, typeof(ISubscriptionContextIdProvider));
			// Keyed and served on the same interface from the AutoCreateAccount namespace, as one
			// shared, owned instance.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount.ICreateDemoAndLiveAuthenticateLivePromise")
				return CreateRegistrations(typeof(CreateDemoAndLiveAuthenticateLivePromise),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes, typeof(ICreateDemoAndLiveAuthenticateLivePromise));
			// The exchange rate provider is kept as one shared, owned instance under its interface
			// from Mobile.AlgoModel.SymbolsApi.Big.
			if (serviceType.FullName == "Mobile.AlgoModel.SymbolsApi.Big.IExchangeRateProvider")
				return CreateRegistrations(typeof(ExchangeRateProvider), Core.Container.Attributes.InstanceKind.SingleInstance,
					Core.Container.Build.Owned.Yes, typeof(IExchangeRateProvider));
			// The implementation is written relative to Mobile.Infrastructure as
			// Analytic.AnalyticService, while the served interface comes from
			// Mobile.Domain.Analytic.
			if (serviceType.FullName == "Mobile.Domain.Analytic.IAnalyticService")
				return CreateRegistrations(typeof(Analytic.AnalyticService), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IAnalyticService));
			// The view model is listed under both its interface and its concrete class, so either
			// can be injected. Only the interface name is the key in this test; a request for the
			// class by name does not pass it. One per screen: its Export shares it within the Copy
			// scope, which no container here opens (one for the app came back disposed).
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.IRemoveFundsViewModel")
				return CreateRegistrations(typeof(RemoveFundsViewModel),
					Core.Container.Attributes.InstanceKind.PerResolve, Core.Container.Build.Owned.Yes,
					typeof(IRemoveFundsViewModel), typeof(RemoveFundsViewModel));
			// A chat attachment service created per injection and not owned.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.ILastChatAttachmentService")
				return CreateRegistrations(typeof(LastChatAttachmentService),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ILastChatAttachmentService));

			// Reached for any name outside this group.
			return EmptyArray;
		}
		/// <summary>
		/// Handles four names, one of them a concrete chart source.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations116(Type serviceType)
		{
			// The Renko aggregator factory is per injection and not owned, and it is requested
			// through its interface.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.RenkoBars.IRenkoBarAggregatorFactory")
				return CreateRegistrations(typeof(RenkoBarAggregatorFactory), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IRenkoBarAggregatorFactory));
			// Keyed on the concrete RangeChartSource, like the Heikin-Ashi source. It is one
			// shared, owned instance and is served only under its own class.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.RangeBars.RangeChartSource")
				return CreateRegistrations(typeof(RangeChartSource),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(RangeChartSource));
			// One shared, owned quick trade view model, served only under its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.QuickTrade.ISymbolQuickTradeViewModel")
				return CreateRegistrations(typeof(SymbolQuickTradeViewModel),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(ISymbolQuickTradeViewModel));
			// The drawing interaction strategy is given fresh for each injection and is not owned.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement.IFibonacciRetracementInteractionStrategy")
				return CreateRegistrations(typeof(FibonacciRetracementInteractionStrategy), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IFibonacciRetracementInteractionStrategy));

			return EmptyArray;
		}
		/// <summary>
		/// Handles five names. Three of its entries serve two types each.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations117(Type serviceType)
		{
			// The implementation is in Core.Tools.Implementation and serves both IDispatcherTimer
			// and IPowerConsumingMainThreadTimer from one shared, owned instance. Only the
			// IDispatcherTimer name is the key in this test.
			if (serviceType.FullName == "Core.Tools.Threading.Timers.IDispatcherTimer")
				return CreateRegistrations(typeof(Core.Tools.Implementation.Threading.Timers.PowerConsuming.PowerConsumingMainThreadTimer),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IDispatcherTimer), typeof(IPowerConsumingMainThreadTimer));
			// Serves both the read interface from Domain.Symbols and the changer interface, fresh
			// per injection. The changer's full name is the key, so a request for the provider by
			// name does not pass this test.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IIsSymbolSubscribedChanger")
				return CreateRegistrations(typeof(IsSymbolSubscribedService), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(Domain.Symbols.IIsSymbolSubscribedProvider), typeof(IIsSymbolSubscribedChanger));
			// A per-injection factory for local GUI settings sections, served only as its
			// interface.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.GuiSettings.LocalStorage.ILocalGuiSettingsSectionsProviderFactory")
				return CreateRegistrations(typeof(LocalGuiSettingsSectionsProviderFactory), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(ILocalGuiSettingsSectionsProviderFactory));
			// Creates a fresh, not-owned account creation service for each injection.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.CreateAccount.ICreateLiveTraderAccountService")
				return CreateRegistrations(typeof(CreateLiveTraderAccountService),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ICreateLiveTraderAccountService));
			// Served under both the interface and the concrete class as one shared, owned
			// instance. Only the interface name is compared.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.IMainPositionsTabViewModel")
				return CreateRegistrations(typeof(MainPositionsTabViewModel), Core.Container.Attributes.InstanceKind.SingleInstance,
					Core.Container.Build.Owned.Yes, typeof(IMainPositionsTabViewModel), typeof(MainPositionsTabViewModel));

			return EmptyArray;
		}
		/// <summary>
		/// Handles five names. The first entry is the only SingleInstance registration in these
		/// methods that is paired with Owned.No.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations118(Type serviceType)
		{
			// Keyed on the writable interface, with the read-only IBlotterItemRepository listed as
			// a served type too. A single instance, as the class exports itself: the same key as the
			// read interface's registration, so the controller writes what the feed reads.
			if (serviceType.FullName == "Mobile.Infrastructure.Blotter.Items.IWritableBlotterItemRepository")
				return CreateRegistrations(typeof(BlotterItemRepository),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.No,
					typeof(IBlotterItemRepository), typeof(IWritableBlotterItemRepository));
			// A validator created per injection and not owned.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Common.Trade.ITargetTradeValidator")
				return CreateRegistrations(typeof(TargetTradeValidator), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(ITargetTradeValidator));
			// One shared, owned indicator group view model, served only as its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.IndicatorList.IOnChartIndicatorGroupViewModel")
				return CreateRegistrations(typeof(OnChartIndicatorGroupViewModel),
					Core.Container.Attributes.InstanceKind.SingleInstance, Core.Container.Build.Owned.Yes,
					typeof(IOnChartIndicatorGroupViewModel));
			// A persistence service created per injection, found by its interface name from
			// DrawingsSetUpSwitcher.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher.IChartDrawingsSetUpSwitcherPersistenceService")
				return CreateRegistrations(typeof(ChartDrawingsSetUpSwitcherPersistenceService), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IChartDrawingsSetUpSwitcherPersistenceService));
			// A factory created per injection and not owned, served as its Overview tab interface.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IRoiPeriodViewModelFactory")
				return CreateRegistrations(typeof(RoiPeriodViewModelFactory),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IRoiPeriodViewModelFactory));

			// Reached for any name outside this group.
			return EmptyArray;
		}
		/// <summary>
		/// Handles a single name.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations119(Type serviceType)
		{
			// The key's namespace is Server.Connections.BestProxy, while the implementation is
			// written as Connection.BestProxy relative to Mobile.Infrastructure. Each of the two
			// names must follow its own declaration.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.IProxyListRepository")
				return CreateRegistrations(typeof(Connection.BestProxy.ProxyListRepository), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IProxyListRepository));

			// Any other name gives EmptyArray.
			return EmptyArray;
		}
		/// <summary>
		/// Handles five names. One entry also serves a closed generic interface.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations120(Type serviceType)
		{
			// A matching service created per injection and not owned.
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.Account.ISubAccountMatchingService")
				return CreateRegistrations(typeof(SubAccountMatchingService),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ISubAccountMatchingService));
			// Also served as the closed generic ICIdNotificationTranslatorBase<ProtoCHMarginCall,
			// CIdMarginCall>. A request for that generic type does not reach this test, because
			// its FullName differs from the literal.
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdMarginCallNotificationTranslator")
				return CreateRegistrations(typeof(CIdMarginCallNotificationTranslator), Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ICIdMarginCallNotificationTranslator), typeof(ICIdNotificationTranslatorBase<ProtoCHMarginCall, CIdMarginCall>));
			// A news provider created per injection and not owned, served as its EconomicCalendar
			// interface.
			if (serviceType.FullName == "Mobile.Domain.EconomicCalendar.ITimeLineNewsProvider")
				return CreateRegistrations(typeof(TimeLineNewsProvider),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ITimeLineNewsProvider));
			// A size view model factory created per injection and not owned.
			if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.ISizeViewModelFactory")
				return CreateRegistrations(typeof(SizeViewModelFactory),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ISizeViewModelFactory));
			// One shared, owned sheet item view model, served only through its interface.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.Sheet.Magnet.IChartMagnetOptionSheetItemViewModel")
				return CreateRegistrations(typeof(ChartMagnetOptionSheetItemViewModel), Core.Container.Attributes.InstanceKind.SingleInstance,
					Core.Container.Build.Owned.Yes, typeof(IChartMagnetOptionSheetItemViewModel));

			return EmptyArray;
		}
		/// <summary>
		/// Handles ten names, with the widest mix of instance kinds in these methods: Singleton,
		/// InstancePerInjection, SingleInstance and Transient all appear here.
		/// </summary>
		private static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations121(Type serviceType)
		{
			// InstanceKind.Singleton is a separate member from SingleInstance and appears only in
			// this entry. It is paired with Owned.No.
			if (serviceType.FullName == "Mobile.Domain.Repositories.ISymbolCategoryRepository")
				return CreateRegistrations(typeof(SymbolCategoryRepository), Core.Container.Attributes.InstanceKind.Singleton,
					Core.Container.Build.Owned.No, typeof(ISymbolCategoryRepository));
			// A persistence service created per injection and not owned, served as its
			// Mobile.Domain.User interface.
			if (serviceType.FullName == "Mobile.Domain.User.ILastLoggedInCidAccountPersistenceService")
				return CreateRegistrations(typeof(LastLoggedInCidAccountPersistenceService),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(ILastLoggedInCidAccountPersistenceService));
			// Keyed on the concrete LoginTimeoutErrorReporter and served under that class. Each
			// injection gets a fresh, not-owned instance.
			if (serviceType.FullName == "Mobile.Infrastructure.Connection.LoginTimeoutErrorReporter")
				return CreateRegistrations(typeof(LoginTimeoutErrorReporter),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(LoginTimeoutErrorReporter));
			// A startup service created per injection and not owned.
			if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IMaintenanceNavigationAutoStartupService")
				return CreateRegistrations(typeof(MaintenanceNavigationAutoStartupService), Core.Container.Attributes.InstanceKind.InstancePerInjection,
					Core.Container.Build.Owned.No, typeof(IMaintenanceNavigationAutoStartupService));
			// An error screen service created per injection and not owned.
			if (serviceType.FullName == "Mobile.ViewModels.ErrorScreens.IWebViewErrorScreenService")
				return CreateRegistrations(typeof(WebViewErrorScreenService),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IWebViewErrorScreenService));
			// The language dialog factory is kept as one shared, owned instance, unlike the other
			// factories in this group.
			if (serviceType.FullName == "Mobile.ViewModels.Dialogs.SelectLanguageDialog.ISelectLanguageViewModelFactory")
				return CreateRegistrations(typeof(SelectLanguageViewModelFactory), Core.Container.Attributes.InstanceKind.SingleInstance,
					Core.Container.Build.Owned.Yes, typeof(ISelectLanguageViewModelFactory));
			// The if has no braces, so the comment line beneath it does not change which single
			// statement the condition guards.
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.CreateLiveAccountViewModel")
				// Transient: the back stack disposes the screen it closes.
				return CreateRegistrations(typeof(CreateLiveAccountViewModel), Core.Container.Attributes.InstanceKind.Transient,
					Core.Container.Build.Owned.Yes, typeof(CreateLiveAccountViewModel));
			// A tools panel factory created per injection and not owned.
			if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel.IChartMainToolsPanelViewModelFactory")
				return CreateRegistrations(typeof(ChartMainToolsPanelViewModelFactory),
					Core.Container.Attributes.InstanceKind.InstancePerInjection, Core.Container.Build.Owned.No,
					typeof(IChartMainToolsPanelViewModelFactory));
			// One shared, owned command instance, so every injection of
			// IManageSymbolInWatchlistCommand receives the same object.
			if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists.IManageSymbolInWatchlistCommand")
				return CreateRegistrations(typeof(ManageSymbolInWatchlistCommand), Core.Container.Attributes.InstanceKind.SingleInstance,
					Core.Container.Build.Owned.Yes, typeof(IManageSymbolInWatchlistCommand));

            // Written with braces and global:: names, and it passes the served type as an explicit
            // Type array. The lookup is still the same string test, here on a concrete class name.
            if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel")
            {
                return CreateRegistrations(typeof(global::Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel),
                    global::Core.Container.Attributes.InstanceKind.SingleInstance, global::Core.Container.Build.Owned.Yes, new global::System.Type[] { typeof(global::Mobile.ViewModels.CId.Solsato.SolsatoAuthenticationViewModel) });
            }
			// Reached when none of the ten literals in this group matched.
			return EmptyArray;
		}
		#endregion
	}
}
