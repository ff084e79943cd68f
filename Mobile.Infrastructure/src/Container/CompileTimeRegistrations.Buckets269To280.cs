/*
 * Maps a requested service type to the component registrations that build it, through a set of
 * numbered lookup methods on the partial CompileTimeRegistrations class. Each method compares the
 * type's FullName with a fixed list of names and, on the first match, returns what
 * CreateRegistrations builds from an implementation type, an InstanceKind, an Owned setting and
 * one or more service types. A name that no check in the method matches gets the shared EmptyArray
 * instead of null. The methods are static and read only their argument and EmptyArray, so calls
 * need no order and share no state.
 */
using System.Linq;
using Core.Container.Base;

namespace Mobile.Infrastructure.Container
{
  public partial class CompileTimeRegistrations : Core.Container.Registry.ICompileTimeRegistrations
  {
    /// <summary>
    /// Tests nine names in turn and returns on the first equal one. The comparison is string
    /// equality on FullName, which is ordinal and case-sensitive, so
    /// "mobile.domain.symbols.IPointsToPipsConverter" would not match. FullName writes a nested
    /// type with '+' and a closed generic with its type arguments, so only a type whose full name
    /// is exactly one of these strings can hit. A null serviceType throws NullReferenceException at
    /// the first FullName read, before any check.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations269(System.Type serviceType)
    {
      // Singleton paired with Owned.All, the pairing used by every Singleton registration in these
      // methods except the single one in GetRegistrations270 that uses Owned.No.
      if(serviceType.FullName== "Mobile.Domain.Symbols.IPointsToPipsConverter")
      {
        return CreateRegistrations(typeof(Mobile.Domain.Symbols.PointsToPipsConverter), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Domain.Symbols.IPointsToPipsConverter));
      }

      // The interface sits in the Server.Symbols namespace and the implementation in
      // Server.Symbol. Only the interface name is compared, so a request for SymbolTranslator
      // itself falls through this method to EmptyArray.
      if(serviceType.FullName== "Mobile.Infrastructure.Server.Symbols.ISymbolTranslator")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SymbolTranslator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Symbols.ISymbolTranslator));
      }

      if(serviceType.FullName== "Mobile.Infrastructure.Server.Repositories.IAggregatedPositionsStorage")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.AggregatedPositionsStorage), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Repositories.IAggregatedPositionsStorage));
      }

      // Maps a Domain interface to an Infrastructure implementation. PerScope is paired with
      // Owned.TransientOrScopeLifetimeInstances, the pairing every PerScope registration in these
      // methods uses.
      if(serviceType.FullName== "Mobile.Domain.Invite.SponsorProducts.ISponsorProductsRepository")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Invite.SponsorProducts.SponsorProductsRepository), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.Domain.Invite.SponsorProducts.ISponsorProductsRepository));
      }

      if(serviceType.FullName== "Mobile.Infrastructure.Chart.SharedCharts.ISharedChartLoader")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.SharedCharts.SharedChartLoader), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Chart.SharedCharts.ISharedChartLoader));
      }

      // A scoped view-model helper. Resolving it twice in one scope should yield one instance, so
      // per-screen state held in it is shared within that scope.
      if(serviceType.FullName== "Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionPriceValueSource")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.ProtectionPriceValueSource), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionPriceValueSource));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairDistanceMeasureService")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Crosshair.Tool.CrosshairDistanceMeasureService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Chart.Crosshair.Tool.ICrosshairDistanceMeasureService));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.IRemoveFundsAmountValidator")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.RemoveFundsAmountValidator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds.IRemoveFundsAmountValidator));
      }

      // The last check of this bucket. Each name is tested at most once per call, and the names
      // here are distinct, so the order of the checks does not change the result.
      if(serviceType.FullName== "Mobile.Views.Drawings.IBeamRenderer")
      {
        return CreateRegistrations(typeof(Mobile.Views.Drawings.BeamRenderer), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Views.Drawings.IBeamRenderer));
      }
      // Reached when none of the nine names match. For example, a request for the concrete
      // BeamRenderer ends here, because only IBeamRenderer is listed above.
      return EmptyArray;
    }

    /// <summary>
    /// Holds seven checks, six with braces and one without, each returning as soon as its name
    /// matches. The registrations here mix four instance kinds: PerScope, Singleton, Transient and
    /// a Singleton with Owned.No.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations270(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Domain.Symbols.MarketDepth.Cached.IRefreshSymbolMarketDepthPromise")
      {
        return CreateRegistrations(typeof(Mobile.Domain.Symbols.MarketDepth.Cached.RefreshSymbolMarketDepthPromise), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.Domain.Symbols.MarketDepth.Cached.IRefreshSymbolMarketDepthPromise));
      }

      if(serviceType.FullName== "Mobile.Domain.Drawings.ICopyDrawingSettingsService")
      {
        return CreateRegistrations(typeof(Mobile.Domain.Drawings.CopyDrawingSettingsService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Domain.Drawings.ICopyDrawingSettingsService));
      }

      // Tutorial state interfaces live in Domain and their implementations in Infrastructure.
      // Being PerScope, each scope that resolves the state gets its own instance.
      if(serviceType.FullName== "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICloserLookAtSymbolTutorialState")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.CloserLookAtSymbolTutorialState), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICloserLookAtSymbolTutorialState));
      }

      if(serviceType.FullName== "Mobile.Infrastructure.Blotter.Translators.IBlotterPayloadDeserializer")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.BlotterPayloadDeserializer), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Blotter.Translators.IBlotterPayloadDeserializer));
      }

      if(serviceType.FullName== "Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents.IStartupPerformanceTestToolUIEventsTabViewModel")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents.StartupPerformanceTestToolUIEventsTabViewModel), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents.IStartupPerformanceTestToolUIEventsTabViewModel));
      }

      // The matched name, the implementation and the single service type are the same concrete
      // class. Only a request for PriceParameterViewModelValidator itself reaches this
      // registration, because no interface is checked for it.
      if(serviceType.FullName== "Mobile.ViewModels.Chart.Drawings.DrawingSettings.PriceParameterViewModelValidator")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.PriceParameterViewModelValidator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.PriceParameterViewModelValidator));
      }

      // The match is on the concrete class name only. The interface listed first lives in the
      // Followers.StartCopying namespace and is never compared here, so asking this method for
      // IStartCopyingWarningPageViewModel returns EmptyArray. Asking for
      // StartCopyingWarningPageViewModel returns the registration that lists both types.
      if(serviceType.FullName== "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopyingWarningPageViewModel")
      {
        // Two service types share this one registration, transient as its Export (the back stack
        // disposes the screen it closes).
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopyingWarningPageViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.IStartCopyingWarningPageViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopyingWarningPageViewModel));
      }
   // Without braces the condition governs only the following return. This registration is a
   // Singleton with Owned.No, where every other Singleton in these methods passes Owned.All.
   if (serviceType.FullName == "Mobile.Infrastructure.Connection.IElronexActivityPingService")
    return CreateRegistrations(typeof (Mobile.Infrastructure.Connection.ElronexActivityPingService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.No, typeof (Mobile.Infrastructure.Connection.IElronexActivityPingService));
      // Reached when none of the seven names in this bucket match, including when the interface of
      // the start-copying page is requested.
      return EmptyArray;
    }

    /// <summary>
    /// Holds a single check. Any other type, including the concrete
    /// SelectInvestmentBrokerViewModel, returns EmptyArray.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations271(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentBrokerViewModel")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.SelectInvestmentBrokerViewModel), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentBrokerViewModel));
      }
      return EmptyArray;
    }

    /// <summary>
    /// Has four checks. Three register Singleton services; the last lists two service types for one
    /// PerDependency registration.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations272(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Infrastructure.Server.Connection.CId.Authentication.IAuthTokenProtectionService")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.AuthTokenProtectionService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.IAuthTokenProtectionService));
      }

      if(serviceType.FullName== "Mobile.Infrastructure.Blotter.Translators.IBlotterTranslatorsMap")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Blotter.Translators.BlotterTranslatorsMap), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Blotter.Translators.IBlotterTranslatorsMap));
      }

      // The factory is a Singleton. Whatever state providers it creates are separate objects and
      // do not share this lifetime.
      if(serviceType.FullName== "Mobile.ViewModels.Kyc.Properties.State.IStateProvidersFactory")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Properties.State.StateProvidersFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Kyc.Properties.State.IStateProvidersFactory));
      }

      // Matches on the interface name, while the concrete class is listed as a second service
      // type. A request for MainOrdersTabViewModel by its class name does not match here and falls
      // through to EmptyArray.
      if(serviceType.FullName== "Mobile.ViewModels.Apps.TradeApp.Orders.IMainOrdersTabViewModel")
      {
        // Lists the interface and the concrete class as service types of one registration; one per
        // dependency as its Export: each trade app disposes its own tabs.
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel), Core.Container.Attributes.InstanceKind.PerDependency, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.Orders.IMainOrdersTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel));
      }
      return EmptyArray;
    }

    /// <summary>
    /// Has four checks: three Singletons, then one Transient toolbar item owned with Owned.Yes.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations273(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Infrastructure.Server.Translators.ILightSymbolTranslator")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.LightSymbolTranslator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Translators.ILightSymbolTranslator));
      }

      // Domain interface mapped to an Infrastructure implementation, shared app-wide as a
      // Singleton.
      if(serviceType.FullName== "Mobile.Domain.Localization.ICurrentCultureService")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Localization.CurrentCultureService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Domain.Localization.ICurrentCultureService));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Notifications.Aggregation.Trading.IAggregatedTradingNotificationsFilter")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Notifications.Aggregation.Trading.AggregatedTradingNotificationsFilter), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Notifications.Aggregation.Trading.IAggregatedTradingNotificationsFilter));
      }

      // Transient is paired with Owned.Yes here. The Transient, PerDependency and PerResolve
      // registrations in these methods all pass Owned.Yes.
      if(serviceType.FullName== "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IFindAndAddSymbolsToolbarItemViewModel")
      {
        // Transient as its Export: each tab's toolbar disposes its own items.
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.FindAndAddSymbolsToolbarItemViewModel), Core.Container.Attributes.InstanceKind.Transient, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IFindAndAddSymbolsToolbarItemViewModel));
      }
      return EmptyArray;
    }

    /// <summary>
    /// Has six checks. The first maps a Core.Tools interface, so this bucket is not limited to
    /// Mobile namespaces; the rest are Mobile types.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations274(System.Type serviceType)
    {
      if(serviceType.FullName== "Core.Tools.Cancellation.IPrivateCancellationTokenFactory")
      {
        return CreateRegistrations(typeof(Core.Tools.Cancellation.PrivateCancellationTokenFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Core.Tools.Cancellation.IPrivateCancellationTokenFactory));
      }

      // The implementation comes from the Server.Repositories.MarketDepth namespace. The match is
      // on the Domain interface name only.
      if(serviceType.FullName== "Mobile.Domain.Symbols.MarketDepth.IMarketDepthRepository")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.MarketDepthRepository), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Domain.Symbols.MarketDepth.IMarketDepthRepository));
      }

      if(serviceType.FullName== "Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionItemSource")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Bonuses.BonusTransactionItemSource), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Repositories.Bonuses.IBonusTransactionItemSource));
      }


      if(serviceType.FullName== "Mobile.ViewModels.Controls.ColorPicker.Custom.Palette.ICustomColorsPaletteService")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Palette.CustomColorsPaletteService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Controls.ColorPicker.Custom.Palette.ICustomColorsPaletteService));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionAdditionDetector")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.ProtectionAdditionDetector), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Chart.Trades.Positions.Protection.IProtectionAdditionDetector));
      }

      // The only PerScope entry in this bucket. Every other check here registers a Singleton with
      // Owned.All.
      if(serviceType.FullName== "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IStrategyProviderMainDetailsViewModel")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.StrategyProviderMainDetailsViewModel), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.IStrategyProviderMainDetailsViewModel));
      }
      // Reached when none of the six names match.
      return EmptyArray;
    }

    /// <summary>
    /// Has seven checks. Three of them are PerScope tutorial or page entries, and the last lists
    /// two service types under PerResolve.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations276(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Infrastructure.Server.Symbol.ISymbolModelAsyncTranslator")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Symbol.SymbolModelAsyncTranslator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Symbol.ISymbolModelAsyncTranslator));
      }

      if(serviceType.FullName== "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IMenuThenActivateAccountTutorialState")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.MenuThenActivateAccountTutorialState), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.IMenuThenActivateAccountTutorialState));
      }

      // The interface and implementation both sit one namespace level deeper, in ListOfSymbols,
      // than the other tutorial states. The string must include that segment to match.
      if(serviceType.FullName== "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols.IListOfSymbolsTutorialState")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols.ListOfSymbolsTutorialState), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols.IListOfSymbolsTutorialState));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Kyc.Sections.IGroupedPropertiesViewModel")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Kyc.Sections.GroupedPropertiesViewModel), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.Kyc.Sections.IGroupedPropertiesViewModel));
      }

      // A command registered PerScope. Within one scope every resolution should return the same
      // command object.
      if(serviceType.FullName== "Mobile.ViewModels.CreateAccount.IOpenAccountPageCommand")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.CreateAccount.OpenAccountPageCommand), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.CreateAccount.IOpenAccountPageCommand));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider.ITradingCentralTargetTradingDataProviderFactory")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider.TradingCentralTargetTradingDataProviderFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider.ITradingCentralTargetTradingDataProviderFactory));
      }

      // Here the class name, not IHistoryFilterViewModel, is what this method compares. A request
      // for the interface therefore gets EmptyArray from this method, even though the returned
      // registration names it.
      if(serviceType.FullName== "Mobile.ViewModels.Apps.TradeApp.History.Filter.HistoryFilterViewModel")
      {
        // One registration serves both IHistoryFilterViewModel and the concrete class, one per
        // screen as under the interface. Removing either type from the list stops the
        // registration from answering for it.
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.History.Filter.HistoryFilterViewModel), Core.Container.Attributes.InstanceKind.PerResolve, Core.Container.Build.Owned.Yes, typeof(Mobile.ViewModels.Apps.TradeApp.History.Filter.IHistoryFilterViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.History.Filter.HistoryFilterViewModel));
      }
      // Reached when none of the seven names match.
      return EmptyArray;
    }

    /// <summary>
    /// Has three checks: two Singleton factories and a PerScope value source.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations277(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Domain.Watchlist.IWatchlistSymbolItemFactory")
      {
        return CreateRegistrations(typeof(Mobile.Domain.Watchlist.WatchlistSymbolItemFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Domain.Watchlist.IWatchlistSymbolItemFactory));
      }

      if(serviceType.FullName== "Mobile.Domain.ValueSources.IConstantValueSourceFactory")
      {
        return CreateRegistrations(typeof(Mobile.Domain.ValueSources.ConstantValueSourceFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Domain.ValueSources.IConstantValueSourceFactory));
      }

      // A Domain interface whose implementation sits in the same Domain namespace. It is PerScope,
      // so each scope has its own instance.
      if(serviceType.FullName== "Mobile.Domain.Copy.Followers.FundsManagement.IFollowerCurrencyNameValueSource")
      {
        return CreateRegistrations(typeof(Mobile.Domain.Copy.Followers.FundsManagement.FollowerCurrencyNameValueSource), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.Domain.Copy.Followers.FundsManagement.IFollowerCurrencyNameValueSource));
      }
      return EmptyArray;
    }

    /// <summary>
    /// Has three checks, all Singleton with Owned.All. One instance of each type is shared and
    /// owned for the container's lifetime.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations278(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Infrastructure.Server.Translators.IProtoPositionDetailsResGetSymbolIdService")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Translators.ProtoPositionDetailsResGetSymbolIdService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Translators.IProtoPositionDetailsResGetSymbolIdService));
      }

      // The HTTP request parameters object is a Singleton. Any value it holds is shared by every
      // caller that resolves it.
      if(serviceType.FullName== "Mobile.Infrastructure.Http.IHttpRequestParameters")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Http.HttpRequestParameters), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Http.IHttpRequestParameters));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Positions.IPositionValuesFactory")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Positions.PositionValuesFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Positions.IPositionValuesFactory));
      }
      // Reached when none of the three names match.
      return EmptyArray;
    }

    /// <summary>
    /// Has five checks. The last matches a concrete view model and registers it under both its
    /// interface and its class.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations279(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Infrastructure.Server.Repositories.MarketDepth.IMarketDepthSubscriptionAggregationIntervalProvider")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.MarketDepthSubscriptionAggregationIntervalProvider), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Repositories.MarketDepth.IMarketDepthSubscriptionAggregationIntervalProvider));
      }

      if(serviceType.FullName== "Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemFactory")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.ServerTradeStatisticItemFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemFactory));
      }

      // A refresh service registered PerScope instead of Singleton. Each scope that resolves it
      // gets a separate instance.
      if(serviceType.FullName== "Mobile.ViewModels.PartnerProgram.PartnerCenter.IIntroducedTradersRefreshService")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.IntroducedTradersRefreshService), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.IIntroducedTradersRefreshService));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IEllipseDrawingPlacementStrategy")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.EllipseDrawingPlacementStrategy), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse.IEllipseDrawingPlacementStrategy));
      }

      // Matches on the class name and lists ISymbolOverviewRegularTradeMainTabViewModel as well.
      // Unlike the other two-type registrations, this one is PerScope with
      // Owned.TransientOrScopeLifetimeInstances. A request for the interface name through this
      // method gets EmptyArray.
      if(serviceType.FullName== "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.ISymbolOverviewRegularTradeMainTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.SymbolOverviewRegularTradeMainTabViewModel));
      }
      return EmptyArray;
    }

    /// <summary>
    /// Has six checks. Five register Singletons with Owned.All, and one registers a PerScope view
    /// model.
    /// </summary>
    static Core.Container.Build.SingleThreadComponentRegistration[] GetRegistrations280(System.Type serviceType)
    {
      if(serviceType.FullName== "Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdCloudCrudTranslator")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.CIdCloudCrudTranslator), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Server.Connection.CId.Translators.ICIdCloudCrudTranslator));
      }

      if(serviceType.FullName== "Mobile.Infrastructure.Tutorial.ICheckFluidOnBoardingStateService")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.CheckFluidOnBoardingStateService), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Tutorial.ICheckFluidOnBoardingStateService));
      }

      // The version comparer is a stateless-looking Singleton keyed by its interface. The concrete
      // ApplicationVersionComparer name is not checked, so a request for it gets no match here.
      if(serviceType.FullName== "Mobile.Infrastructure.Application.ApplicationVersion.IApplicationVersionComparer")
      {
        return CreateRegistrations(typeof(Mobile.Infrastructure.Application.ApplicationVersion.ApplicationVersionComparer), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.Infrastructure.Application.ApplicationVersion.IApplicationVersionComparer));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedSizeValueSourceFactory")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.FormattedSizeValueSourceFactory), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details.IFormattedSizeValueSourceFactory));
      }

      // A PerScope view model. Each scope that resolves it gets its own instance, owned under
      // TransientOrScopeLifetimeInstances.
      if(serviceType.FullName== "Mobile.ViewModels.Chart.Targets.TradingCentral.IUIThreadTradingCentralTargetViewModel")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.UIThreadTradingCentralTargetViewModel), Core.Container.Attributes.InstanceKind.PerScope, Core.Container.Build.Owned.TransientOrScopeLifetimeInstances, typeof(Mobile.ViewModels.Chart.Targets.TradingCentral.IUIThreadTradingCentralTargetViewModel));
      }

      if(serviceType.FullName== "Mobile.ViewModels.Apps.TradeApp.Watchlist.ISymbolOverviewMeasure")
      {
        return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolOverviewMeasure), Core.Container.Attributes.InstanceKind.Singleton, Core.Container.Build.Owned.All, typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.ISymbolOverviewMeasure));
      }
      // Reached when none of the six names match, the last fallback in this set of buckets.
      return EmptyArray;
    }
  }
}
