/*
 * Answers service lookups for a compile-time dependency container. Each GetRegistrations method
 * takes a requested Type and compares its FullName against a fixed set of interface names. For the
 * single match it returns the registrations built by CreateRegistrations, and it returns
 * EmptyArray when nothing matches. A registration pairs one implementing class with an instance
 * kind, an ownership mode and the list of service types it answers for. The methods keep no state
 * of their own and rely only on CreateRegistrations and EmptyArray, so they can be called in any
 * order and any number of times. The using directives import most of the named service and
 * implementation namespaces, so typeof can use short names.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Automate;
using Mobile.Domain.Blotter.Filter.Update;
using Mobile.Domain.Chart;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.Linking;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Localization;
using Mobile.Domain.Statistic;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Infrastructure.Analytic.Monitors.CampaignData;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Connection.BestProxy;
using Mobile.Infrastructure.Connection.Trade;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Pushes.Messages.Notifications;
using Mobile.Infrastructure.Pushes.Token.Sender;
using Mobile.Infrastructure.Repositories.Copy.Followers.Statistic;
using Mobile.Infrastructure.Server;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Infrastructure.Server.Managers;
using Mobile.Infrastructure.Server.Managers.CidStateMachine;
using Mobile.Infrastructure.Server.Orders;
using Mobile.Infrastructure.Server.ProfileManagement;
using Mobile.Infrastructure.Server.Repositories.Positions;
using Mobile.Infrastructure.Server.ServerVersion;
using Mobile.Infrastructure.Server.Services;
using Mobile.Infrastructure.Server.Statistic;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands.Orders;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.ErrorScreens.InternetDisconnected;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.OAuthRibbonRule;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Info.Providers.Positions;
using Mobile.ViewModels.Tutorial;

namespace Mobile.Infrastructure.Container
{
	// COMPILE TIME REGISTRATIONS

	public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
	{
		/// <summary>
		/// Looks up the registration for one requested service by comparing serviceType.FullName
		/// against string literals. String == is ordinal and case-sensitive, so each literal must
		/// equal Type.FullName exactly, namespace included. If an interface is renamed or moved to
		/// another namespace and its literal is not updated, the lookup silently falls through to
		/// EmptyArray. A null serviceType throws before any branch runs. A type whose FullName is
		/// null, such as a generic type parameter, matches no branch.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations462(Type serviceType)
		{
			// Only the name is compared, not the Type itself, so a type with this full name from
			// any loaded assembly gets this registration.
			if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.ICopyingManagementEventSource")
			{
				// Throughout this file, Singleton is always paired with Owned.None and
				// InjectionParameter with Owned.Shared. A new branch should keep the same pairing.
				return CreateRegistrations(typeof(CopyingManagementEventSource), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ICopyingManagementEventSource) });
			}
			else if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols.IWaitingForFirstSymbolService")
			{
				// The third argument names the implementing class. The array lists every service
				// type that this one registration answers for.
				return CreateRegistrations(typeof(WaitingForFirstSymbolService), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IWaitingForFirstSymbolService) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.IProxyListRepositoryProvider")
			{
				// ProxyListRepositoryProvider is registered with InstanceKind.Singleton, so every
				// consumer asking for IProxyListRepositoryProvider gets the same provider instance
				// rather than one of its own.
				return CreateRegistrations(typeof(ProxyListRepositoryProvider), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IProxyListRepositoryProvider) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.Validation.Price.ITakeProfitPriceLimitValueSourceFactory")
			{
				// Every other class named Factory in these methods is registered as a Singleton.
				// TakeProfitPriceLimitValueSourceFactory is the exception: it is registered per
				// injection, so each consumer gets its own factory. If its kind is changed, the
				// ownership argument has to change with it to keep the file's pairing.
				return CreateRegistrations(typeof(TakeProfitPriceLimitValueSourceFactory), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(ITakeProfitPriceLimitValueSourceFactory) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Chart.Crosshair.Tool.IUIThreadCrosshairDateTimeViewModel")
			{
				// The literal spells out the Mobile.ViewModels.Chart.Crosshair.Tool namespace,
				// which is also imported above. Moving the interface means updating both the
				// literal and the using directive, or the lookup stops matching.
				return CreateRegistrations(typeof(UIThreadCrosshairDateTimeViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IUIThreadCrosshairDateTimeViewModel) });
			}
			else
			{
				// A name that no branch recognises gets the same result as an unknown service.
				return EmptyArray;
			}

		}

		/// <summary>
		/// Every name within one method is different, so only one branch can ever match. The order
		/// of the branches changes how many comparisons run before a hit, never which registration
		/// comes back.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations463(Type serviceType)
		{
			// Which method a name lives in matters. For example, passing a type whose FullName is
			// Mobile.Domain.Account.ICreateAccountSettingsFactory to GetRegistrations464 returns
			// EmptyArray, because that literal appears only here.
			if (serviceType.FullName == "Mobile.Domain.Account.ICreateAccountSettingsFactory")
			{
				// The served array holds only ICreateAccountSettingsFactory, so this registration
				// answers for that one interface and not for the concrete class.
				return CreateRegistrations(typeof(CreateAccountSettingsFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ICreateAccountSettingsFactory) });
			}
			else if (serviceType.FullName == "Mobile.Domain.Application.Ready.ISystemReadyMonitor")
			{
				// Trace for a request whose FullName is
				// Mobile.Domain.Application.Ready.ISystemReadyMonitor: the first comparison fails,
				// this second one succeeds, and the SystemReadyMonitor Singleton registration
				// comes back after two string comparisons.
				return CreateRegistrations(typeof(SystemReadyMonitor), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ISystemReadyMonitor) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Symbols.IThreadSafeSymbolQuotesViewModelFactory")
			{
				// This registration serves two interfaces, but only the first is matched by name
				// here. A request for IMobileSymbolQuotesViewModelFactory does not reach this
				// branch.
				return CreateRegistrations(typeof(ThreadSafeSymbolQuotesViewModelFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IThreadSafeSymbolQuotesViewModelFactory), typeof(IMobileSymbolQuotesViewModelFactory) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.IStrategyProviderDetailsTabbedViewModel")
			{
				// The concrete class is also listed as a served type, so it can be resolved as
				// itself from this registration. This branch still matches only the interface
				// name.
				return CreateRegistrations(typeof(StrategyProviderDetailsTabbedViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IStrategyProviderDetailsTabbedViewModel), typeof(StrategyProviderDetailsTabbedViewModel) });
			}
			else
			{
				// Reached after all four comparisons fail. That includes a request for
				// IMobileSymbolQuotesViewModelFactory, or for
				// StrategyProviderDetailsTabbedViewModel by its class name, since neither appears
				// as a literal in this method even though both are served types above.
				return EmptyArray;
			}

		}

		/// <summary>
		/// Mixes both instance kinds used by the branches in this method. The tutorial state, the
		/// error-screen view model and the image view model are registered per injection. The
		/// invite URL service and the gesture coordinator are Singletons.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations464(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IStartTutorialState")
			{
				// StartTutorialState is registered per injection, so each consumer that asks for
				// IStartTutorialState receives its own instance, and nothing it holds is shared
				// with other consumers.
				return CreateRegistrations(typeof(StartTutorialState), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IStartTutorialState) });
			}
			else if (serviceType.FullName == "Mobile.Domain.CId.Configurations.ICIdInviteUrlService")
			{
				// The namespace segment here is spelled CId. Because the comparison is
				// case-sensitive, a literal written as Cid would not match this interface.
				return CreateRegistrations(typeof(CIdInviteUrlService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ICIdInviteUrlService) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.ErrorScreens.InternetDisconnected.IInternetDisconnectedErrorScreenWithHiddenBarViewModel")
			{
				return CreateRegistrations(typeof(InternetDisconnectedErrorScreenWithHiddenBarViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IInternetDisconnectedErrorScreenWithHiddenBarViewModel) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Chart.Services.IGestureCoordinator")
			{
				// GestureCoordinator is a Singleton, so every consumer that requests
				// IGestureCoordinator works through the same coordinator instance.
				return CreateRegistrations(typeof(GestureCoordinator), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IGestureCoordinator) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Autochartists.IImageViewModel")
			{
				// ImageViewModel is registered per injection, so two consumers that each request
				// IImageViewModel get two separate view model instances.
				return CreateRegistrations(typeof(ImageViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IImageViewModel) });
			}
			else
			{
				return EmptyArray;
			}

		}

		/// <summary>
		/// Holds seven branches, more than any other method here. A request for a name it does not
		/// contain runs all seven full-string comparisons before reaching EmptyArray.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations465(Type serviceType)
		{
			// A hit on this first branch costs one comparison. A request for
			// IFollowersToolbarMenuItemViewModel, the last branch, costs seven.
			if (serviceType.FullName == "Mobile.Domain.Localization.ILanguageRepository")
			{
				return CreateRegistrations(typeof(LanguageRepository), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ILanguageRepository) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Server.Managers.CidStateMachine.ICidConnectionStateTransition")
			{
				// This namespace spells the segment as CidStateMachine, while other literals in
				// this file use CId. Each literal must copy the casing of its own namespace
				// exactly.
				return CreateRegistrations(typeof(CidConnectionStateTransition), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ICidConnectionStateTransition) });
			}
			else if (serviceType.FullName == "Mobile.Domain.Tutorial.ISymbolForTutorialFromConfigurationProvider")
			{
				return CreateRegistrations(typeof(SymbolForTutorialFromConfigurationProvider), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ISymbolForTutorialFromConfigurationProvider) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Messages.Notifications.IPushNotificationService")
			{
				// PushNotificationService also serves as an IPushListener. This branch, though, is
				// keyed only on IPushNotificationService.
				return CreateRegistrations(typeof(PushNotificationService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IPushNotificationService), typeof(IPushListener) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Services.IOnTradingAccountDisableDisconnectionService")
			{
				return CreateRegistrations(typeof(OnTradingAccountDisableDisconnectionService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IOnTradingAccountDisableDisconnectionService) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.IOrderPrototypeStopLossProtection")
			{
				// OrderPrototypeStopLossProtection is registered per injection, so each consumer
				// receives its own protection object rather than sharing one.
				return CreateRegistrations(typeof(OrderPrototypeStopLossProtection), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IOrderPrototypeStopLossProtection) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.IFollowersToolbarMenuItemViewModel")
			{
				return CreateRegistrations(typeof(FollowersToolbarMenuItemViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IFollowersToolbarMenuItemViewModel) });
			}
			else
			{
				return EmptyArray;
			}

		}

		private static SingleThreadComponentRegistration[] GetRegistrations466(Type serviceType)
		{
			// The literal must repeat the interface name character for character, Enability
			// included. Renaming the interface without changing this literal makes the lookup
			// return EmptyArray.
			if (serviceType.FullName == "Mobile.Domain.Automate.IAutomateAppEnabilityProvider")
			{
				return CreateRegistrations(typeof(AutomateAppEnabilityProvider), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IAutomateAppEnabilityProvider) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.Followers.Statistic.IFollowerStatisticLoader")
			{
				return CreateRegistrations(typeof(FollowerStatisticLoader), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IFollowerStatisticLoader) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.PredefinedSizes.IPredefinedSizesSourceFactory")
			{
				return CreateRegistrations(typeof(PredefinedSizesSourceFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IPredefinedSizesSourceFactory) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolOverviewViewModel")
			{
				// As with the tabbed strategy view model, the concrete class is included in the
				// served list next to its interface.
				return CreateRegistrations(typeof(SymbolOverviewViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(ISymbolOverviewViewModel), typeof(SymbolOverviewViewModel) });
			}
			else
			{
				return EmptyArray;
			}

		}

		private static SingleThreadComponentRegistration[] GetRegistrations467(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.CId.Linking.ICIdAccountLinkingService")
			{
				return CreateRegistrations(typeof(CIdAccountLinkingService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ICIdAccountLinkingService) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Bonuses.IBonusesExistValueSource")
			{
				// BonusesExistValueSource is registered as a Singleton, so all consumers that
				// request IBonusesExistValueSource read from the same instance.
				return CreateRegistrations(typeof(BonusesExistValueSource), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IBonusesExistValueSource) });
			}
			else
			{
            if (serviceType.FullName == "Mobile.ViewModels.CId.Solsato.ISolsatoCIdLoginViewModel")
            {
                return CreateRegistrations(typeof(Mobile.ViewModels.CId.Solsato.SolsatoCIdLoginViewModel), InstanceKind.Transient, Owned.Transient, new[] {typeof(Mobile.ViewModels.CId.Solsato.ISolsatoCIdLoginViewModel)});
            }
				return EmptyArray;
			}

		}

		/// <summary>
		/// This is the largest bucket shown, with six branches. A miss here costs six full-string
		/// comparisons before EmptyArray is returned.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations468(Type serviceType)
		{
			// HistoricalTicksProvider and the create-account validator further down are the two
			// per-injection registrations in this method. The other four are Singletons.
			if (serviceType.FullName == "Mobile.Domain.Chart.IHistoricalTicksProvider")
			{
				return CreateRegistrations(typeof(HistoricalTicksProvider), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IHistoricalTicksProvider) });
			}
			else if (serviceType.FullName == "Mobile.Domain.Blotter.Filter.Update.IBlotterFilterPartialUpdateService")
			{
				return CreateRegistrations(typeof(BlotterFilterPartialUpdateService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IBlotterFilterPartialUpdateService) });
			}
			else if (serviceType.FullName == "Mobile.Domain.Statistic.ISymbolDayStatisticAggregator")
			{
				return CreateRegistrations(typeof(SymbolDayStatisticAggregator), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ISymbolDayStatisticAggregator) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Positions.IPositionsCountWithVolumeValueSourceFactory")
			{
				return CreateRegistrations(typeof(PositionsCountWithVolumeValueSourceFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IPositionsCountWithVolumeValueSourceFactory) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.CId.ICIdCreateAccountViewModelValidator")
			{
				// CIdCreateAccountViewModelValidator is registered per injection, so each consumer
				// validates with its own validator instance.
				return CreateRegistrations(typeof(CIdCreateAccountViewModelValidator), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(ICIdCreateAccountViewModelValidator) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Chart.FullScreenChart.IChartTutorialSlideViewModelListFactory")
			{
				return CreateRegistrations(typeof(ChartTutorialSlideViewModelListFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IChartTutorialSlideViewModelListFactory) });
			}
			else
			{
				return EmptyArray;
			}

		}

		/// <summary>
		/// Holds the only registration in these methods that serves four types. Every other
		/// registration serves one or two.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations469(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Account.ITradingAccountSwitchedEventSource")
			{
				return CreateRegistrations(typeof(TradingAccountSwitchedEventSource), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ITradingAccountSwitchedEventSource) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Server.ServerVersion.IGetServerVersionPromise")
			{
				// GetServerVersionPromise is registered per injection, so each consumer gets its
				// own promise object rather than one shared across all requesters.
				return CreateRegistrations(typeof(GetServerVersionPromise), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IGetServerVersionPromise) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Server.Orders.IExecutionEventValidator")
			{
				return CreateRegistrations(typeof(ExecutionEventValidator), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IExecutionEventValidator) });
			}
			else if (serviceType.FullName == "Mobile.Domain.Connection.IServerCommunicator")
			{
				// The branch is keyed on IServerCommunicator, the third of the four served types,
				// and not on IServerConnectionManager, even though the implementation is named
				// after that one. All four interfaces share this one Singleton registration.
				// ICurrentTraderAccountProvider and IServerConnectionStatusProvider are written
				// fully qualified because their namespaces are not imported at the top of the
				// file.
				return CreateRegistrations(typeof(ServerConnectionManager), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IServerConnectionManager), typeof(Mobile.Domain.User.ICurrentTraderAccountProvider), typeof(IServerCommunicator), typeof(Mobile.Domain.Connection.IServerConnectionStatusProvider) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Items.OAuthRibbonRule.IFluidOnBoardingOAuthRibbonRuleViewModel")
			{
				// The requested type is an interface, yet the registration is per injection, not a
				// singleton. Each resolution site gets its own instance, held with Owned.Shared.
				return CreateRegistrations(typeof(FluidOnBoardingOAuthRibbonRuleViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IFluidOnBoardingOAuthRibbonRuleViewModel) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Chart.PriceAlerts.ICreatePriceAlertConditionValueSourceFactory")
			{
				return CreateRegistrations(typeof(CreatePriceAlertConditionValueSourceFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ICreatePriceAlertConditionValueSourceFactory) });
			}
			else
			{
				// A request naming IServerConnectionManager, ICurrentTraderAccountProvider or
				// IServerConnectionStatusProvider ends here with EmptyArray, because only
				// IServerCommunicator is matched by name, even though all four are served by the
				// same registration.
				return EmptyArray;
			}

		}

		private static SingleThreadComponentRegistration[] GetRegistrations470(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ISellTradeButtonTutorialState")
			{
				// SellTradeButtonTutorialState, like StartTutorialState, is registered per
				// injection, so each consumer holds a separate state object.
				return CreateRegistrations(typeof(SellTradeButtonTutorialState), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(ISellTradeButtonTutorialState) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Connection.IConnectionTumblerSwitch")
			{
				// Registered as a Singleton, so every consumer sees the same switch instance and
				// its state.
				return CreateRegistrations(typeof(ConnectionTumblerSwitch), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IConnectionTumblerSwitch) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IWatchlistSymbolListViewModel")
			{
				// WatchlistSymbolListViewModel is registered per injection, so two consumers that
				// request it do not share one list view model.
				return CreateRegistrations(typeof(WatchlistSymbolListViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IWatchlistSymbolListViewModel) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.Offsets.IDealOffsetViewModel")
			{
				// DealOffsetViewModel is also registered per injection: each request site receives
				// a distinct instance.
				return CreateRegistrations(typeof(DealOffsetViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IDealOffsetViewModel) });
			}
			else
			{
				return EmptyArray;
			}

		}

		private static SingleThreadComponentRegistration[] GetRegistrations471(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Domain.Symbols.Quotes.IUnsubscribeTimerFactory")
			{
				// Registered as a Singleton. Only the factory is a single instance; the objects it
				// creates are outside this registration.
				return CreateRegistrations(typeof(UnsubscribeTimerFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IUnsubscribeTimerFactory) });
			}
			else if (serviceType.FullName == "Mobile.Domain.CId.EmailAlerts.ICurrentLinkedAccountProvider")
			{
				// CurrentLinkedAccountProvider is a Singleton, so every consumer asking for
				// ICurrentLinkedAccountProvider shares one provider instance.
				return CreateRegistrations(typeof(CurrentLinkedAccountProvider), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ICurrentLinkedAccountProvider) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Pushes.Token.Sender.INotAuthorizedPushTokenSender")
			{
				return CreateRegistrations(typeof(NotAuthorizedPushTokenSender), InstanceKind.Singleton, Owned.None, new Type[] { typeof(INotAuthorizedPushTokenSender) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Commands.Orders.ICancelPendingOrderDoubleTapCommand")
			{
				// The double-tap cancel command is registered per injection, so each consumer
				// holds its own command instance rather than one shared across the app.
				return CreateRegistrations(typeof(CancelPendingOrderDoubleTapCommand), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(ICancelPendingOrderDoubleTapCommand) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IHistoryFilterToolbarItemViewModel")
			{
				return CreateRegistrations(typeof(HistoryFilterToolbarItemViewModel), InstanceKind.InjectionParameter, Owned.Shared, new Type[] { typeof(IHistoryFilterToolbarItemViewModel) });
			}
			else
			{
				return EmptyArray;
			}

		}

		/// <summary>
		/// Every registration in this method is a Singleton with Owned.None, and each serves
		/// exactly one interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations472(Type serviceType)
		{
			if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Positions.IProtoReadyTradesListProvider")
			{
				return CreateRegistrations(typeof(ProtoReadyTradesListProvider), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IProtoReadyTradesListProvider) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.IKycGuiSettingsInfoTranslator")
			{
				return CreateRegistrations(typeof(KycGuiSettingsInfoTranslator), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IKycGuiSettingsInfoTranslator) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Server.Services.IBonusTransactionFolderPathService")
			{
				// The implementation comes from a namespace that is not imported, so it is named
				// in full. Its class name differs from the interface name, which means the served
				// type cannot be inferred from the implementation name.
				return CreateRegistrations(typeof(Mobile.Infrastructure.FileManagement.MobileBonusTransactionFolderPathService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IBonusTransactionFolderPathService) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.CampaignData.IUtmParametersAnalyticsSender")
			{
				return CreateRegistrations(typeof(UtmParametersAnalyticsSender), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IUtmParametersAnalyticsSender) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols.ISymbolViewModelsGroupService")
			{
				return CreateRegistrations(typeof(SymbolViewModelsGroupService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ISymbolViewModelsGroupService) });
			}
			else
			{
				return EmptyArray;
			}

		}

		/// <summary>
		/// As in the method before it, each of the five registrations here is a Singleton with
		/// Owned.None that serves exactly one interface.
		/// </summary>
		private static SingleThreadComponentRegistration[] GetRegistrations473(Type serviceType)
		{
			// Domain, infrastructure and view-model services share one bucket. The grouping into
			// methods does not follow namespace or layer.
			if (serviceType.FullName == "Mobile.Domain.Trading.Positions.Modification.IModifyPositionCommandFactory")
			{
				return CreateRegistrations(typeof(ModifyPositionCommandFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IModifyPositionCommandFactory) });
			}
			else if (serviceType.FullName == "Mobile.Infrastructure.Application.IPersistenceErrorService")
			{
				return CreateRegistrations(typeof(PersistenceErrorService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IPersistenceErrorService) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Tutorial.ITutorialStepViewModelFactory")
			{
				return CreateRegistrations(typeof(TutorialStepViewModelFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ITutorialStepViewModelFactory) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services.IMarketDepthCollectionSizeAdjustService")
			{
				return CreateRegistrations(typeof(MarketDepthCollectionSizeAdjustService), InstanceKind.Singleton, Owned.None, new Type[] { typeof(IMarketDepthCollectionSizeAdjustService) });
			}
			else if (serviceType.FullName == "Mobile.ViewModels.Accounts.Selector.ILinkedAccountsSelectorViewModelFactory")
			{
				return CreateRegistrations(typeof(LinkedAccountsSelectorViewModelFactory), InstanceKind.Singleton, Owned.None, new Type[] { typeof(ILinkedAccountsSelectorViewModelFactory) });
			}
			else
			{
				// Reached after five failed comparisons. No registration in this method serves a
				// second type, so no secondary interface name can fall through to here.
				return EmptyArray;
			}

		}

	}
}
