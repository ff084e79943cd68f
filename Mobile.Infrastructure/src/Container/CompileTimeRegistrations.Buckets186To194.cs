/*
 * Maps a requested service type to the registration that builds it, spread over nine static lookup
 * methods that each cover a fixed handful of type names. Each method compares the requested type's
 * FullName against string literals in turn. The first exact match returns CreateRegistrations
 * called with the implementing class, an InstanceKind, an Owned flag and the service types that
 * implementation is exposed as. When nothing matches, the method returns the shared EmptyArray.
 * The methods keep no state and read nothing but their argument, so they can be called in any
 * order and any number of times. The class named in a branch need not live in the requested type's
 * namespace, and the service list can hold more types than the one used as the lookup key.
 */
namespace Mobile.Infrastructure.Container
{
  using global::Core.Container;
  using global::Core.Container.Registry;
  using global::Core.Container.Build;
  using global::Core.Container.Attributes;
  using global::Mobile.ViewModels.PartnerProgram.PartnerCenter;
  using global::Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel;
  using global::Core.Tools.Guid;
  using global::Mobile.Domain.Symbols.Quotes.Vwap;
  using global::Mobile.Domain.Copy.StrategyProviders;
  using global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders;
  using global::Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;
  using global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
  using global::Mobile.ViewModels.Notifications;
  using global::Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading;
  using global::Mobile.Domain.PopupNotifications;
  using global::Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
  using global::Mobile.ViewModels.ErrorScreens.InternetDisconnected;
  using global::Mobile.ViewModels.ValueSources;
  using global::Mobile.ViewModels.Chart.PriceAlerts.Filter;
  using global::Mobile.ViewModels.Chart.Drawings.DrawingSettings;
  using global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion;
  using global::Mobile.ViewModels.Chart.Colors;
  using global::Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
  using global::Mobile.ViewModels.Apps.Blotter.Filter.Options;
  using global::Mobile.Views.Drawings.ShapeRenderers;
  using global::Mobile.Domain.Tutorial.StateMachine.TutorialStates;
  using global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
  using global::Mobile.ViewModels.Services.Files.Adapters;
  using global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models;
  using global::Mobile.ViewModels.Apps.Menu.Items.NewAccount;
  using global::Mobile.ViewModels.Apps.Menu.Items.LogLevels;
  using global::Mobile.ViewModels.Apps.CopyApp.RoiChart;
  using global::Mobile.Domain.Application.Ready;
  using global::Mobile.Connection;
  using global::Mobile.Domain.Chart;
  using global::Mobile.Infrastructure.Server.Services;
  using global::Mobile.Infrastructure.Application.States;
  using global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
  using global::Core.Tools.Application.Exceptions;
  using global::Core.Tools.Implementation.Application.Exceptions;
  using global::Mobile.Connection.Http;
  using global::Mobile.Infrastructure.Server.Connections.BestProxy.Filter;
  using global::Mobile.ViewModels.Services;
  using global::Mobile.Infrastructure.Services;
  using global::Mobile.ViewModels.CId.Elronex;
  using global::Mobile.Domain.ProfileManagement;
  using global::Mobile.ViewModels.Symbols.Trade;
  using global::Mobile.ViewModels.Chart.PriceAlerts;
  using global::Mobile.ViewModels.Chart.Drawings;
  using global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
  using global::Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler;
  using global::Mobile.ViewModels.Apps.Blotter.Items.Copy;
  using global::Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache;
  using global::Mobile.Infrastructure.Server.Connection.CId.Watchlist;
  using global::Mobile.Domain.Time;
  using global::Mobile.ViewModels.ValueSources.Threading;
  using global::Mobile.ViewModels.Chart;
  using global::Mobile.Domain.Account;
  using global::Mobile.Infrastructure.Server.Repositories.Deals;
  using global::Mobile.Domain.Copy.PlantStatuses;
  using global::Mobile.Domain.CId.Configurations;
  using global::Mobile.Domain.Kyc;
  using global::Mobile.ViewModels.CreateAccount.Live;
  using global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
  using global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
  using global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
  
  public partial class CompileTimeRegistrations : ICompileTimeRegistrations
  {
    /// <summary>
    /// Two entries, both singletons with Owned.No. The test is C# string equality on FullName,
    /// which is ordinal and case-sensitive. A request for the class PartnerGroupCalculationService
    /// itself, rather than its interface, matches neither branch and gets EmptyArray.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations186(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerGroupCalculationService"))
      {
        // Every branch passes its arguments in the same order: the class to build, its
        // InstanceKind, its Owned flag, then one or more service types it answers for. Here the
        // single service type is the interface that was looked up.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.PartnerGroupCalculationService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.IPartnerGroupCalculationService));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelCalculateDistanceInPixelsService"))
      {
        // Class and interface share one namespace, so their full names differ only by the leading
        // I; only the interface name is tested.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.EquidistantPriceChannelCalculateDistanceInPixelsService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelCalculateDistanceInPixelsService));
      }
      // Reached only when no branch matched. String == does not throw on null, so a type whose
      // FullName is null, such as a generic type parameter, also ends up here instead of failing.
      return EmptyArray;
    }
    
    /// <summary>
    /// Eight entries that mix singletons and scoped view models. In all nine methods every
    /// Singleton is paired with Owned.No, and every other instance kind is paired with Owned.Yes.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations187(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Core.Tools.Guid.IGuidService"))
      {
        // A Core.Tools interface and class registered as a singleton, like the other Core-level
        // tool, the stack-trace parser, in GetRegistrations191.
        return CreateRegistrations(typeof(global::Core.Tools.Guid.GuidService), InstanceKind.Singleton, Owned.No, typeof(global::Core.Tools.Guid.IGuidService));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Symbols.Quotes.Vwap.IStakeToVolumeConversionService"))
      {
        return CreateRegistrations(typeof(global::Mobile.Domain.Symbols.Quotes.Vwap.StakeToVolumeConversionService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.Symbols.Quotes.Vwap.IStakeToVolumeConversionService));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Copy.StrategyProviders.IFavoriteStrategyProviderRepository"))
      {
        // The interface comes from Mobile.Domain and the class from
        // Mobile.Infrastructure.Repositories, so the lookup key and the built class sit in
        // different layers and both namespaces are imported above.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FavoriteStrategyProviderRepository), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.Copy.StrategyProviders.IFavoriteStrategyProviderRepository));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemViewModelFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.ServerTradeStatisticItemViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics.IServerTradeStatisticItemViewModelFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel"))
      {
        // Keyed by the concrete ReferTabViewModel name, yet its service list also names
        // IReferTabViewModel. This method never tests the interface's name, so a lookup of
        // IReferTabViewModel gets EmptyArray from here even though the registration lists it.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferTabViewModel), typeof(global::Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.ReferTabViewModel));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Notifications.ITwoStatePopupNotification"))
      {
        // The key is ITwoStatePopupNotification, but the built class is
        // TradeCommandPopupNotification. Its list carries three service types:
        // ITradeCommandNotification, ITwoStatePopupNotification and IPopupNotification. Only the
        // second is matched in this method, so a lookup by either of the others gets EmptyArray
        // here.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.TradeCommandPopupNotification), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading.ITradeCommandNotification), typeof(global::Mobile.ViewModels.Notifications.ITwoStatePopupNotification), typeof(global::Mobile.Domain.PopupNotifications.IPopupNotification));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IFluidOnboardingShowOnCurrentScreenValueSource"))
      {
        // A value source registered as a singleton with Owned.No, unlike the scoped view models on
        // either side of it.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.FluidOnboardingShowOnCurrentScreenValueSource), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure.IFluidOnboardingShowOnCurrentScreenValueSource));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.ErrorScreens.InternetDisconnected.IInternetDisconnectedErrorScreenViewModel"))
      {
        // A scoped error-screen view model with ScopedShared_NoUpdate and Owned.Yes, the same pair
        // used by the other view models in this method.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.ErrorScreens.InternetDisconnected.InternetDisconnectedErrorScreenViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.ErrorScreens.InternetDisconnected.IInternetDisconnectedErrorScreenViewModel));
      }
      // Returned for every name outside the eight tested above.
      return EmptyArray;
    }
    
    /// <summary>
    /// Eight entries. The branch for SetEquityStopLossViewModel is the only one in the nine methods
    /// that uses InstanceKind.InstancePerUsage.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations188(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Mobile.ViewModels.ValueSources.IFormattedSizeValueSourceViewModelFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.ValueSources.FormattedSizeValueSourceViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.ValueSources.IFormattedSizeValueSourceViewModelFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.PriceAlerts.Filter.IChartPriceAlertFilter"))
      {
        // This filter is registered as ScopedShared_NoUpdate rather than Singleton, unlike the
        // factories around it, and so it carries Owned.Yes.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.PriceAlerts.Filter.ChartPriceAlertFilter), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Chart.PriceAlerts.Filter.IChartPriceAlertFilter));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciExpansionParametersFactory"))
      {
        // This factory and the placement strategy below serve the same drawing type, but they sit
        // in different namespaces, DrawingSettings and DrawingModels.FibonacciExpansion, and each
        // gets its own key.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.FibonacciExpansionParametersFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciExpansionParametersFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion.IFibonacciExpansionPlacementStrategy"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion.FibonacciExpansionPlacementStrategy), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion.IFibonacciExpansionPlacementStrategy));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.Colors.IChartColorsForUIThreadViewModelDisposable"))
      {
        // The interface name ends in Disposable, while the class is
        // ChartColorsForUIThreadViewModel. Only the interface name is the key, so asking for the
        // class gets EmptyArray.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Colors.ChartColorsForUIThreadViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Chart.Colors.IChartColorsForUIThreadViewModelDisposable));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.SetEquityStopLossViewModel"))
      {
        // The class is registered only as itself, with no interface in the service list. Consumers
        // must ask for SetEquityStopLossViewModel directly. One per usage as its Export: the back
        // stack disposes the screen it closes.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.SetEquityStopLossViewModel), InstanceKind.InstancePerUsage, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.SetEquityStopLossViewModel));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.Options.IBlotterFilterOptionViewModelFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.Options.BlotterFilterOptionViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Apps.Blotter.Filter.Options.IBlotterFilterOptionViewModelFactory));
      }
      else if ((serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.IDotShapeRenderer"))
      {
        // A renderer from Mobile.Views handed out as a singleton. IRayShapeRenderer is answered in
        // GetRegistrations193, not here, so each renderer interface is found only in its own
        // method.
        return CreateRegistrations(typeof(global::Mobile.Views.Drawings.ShapeRenderers.DotShapeRenderer), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Views.Drawings.ShapeRenderers.IDotShapeRenderer));
      }
      return EmptyArray;
    }
    
    /// <summary>
    /// Six entries in an else-if chain, followed by one standalone test. Every branch of the chain
    /// returns, so the standalone if at the end runs only when none of the six names matched.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations189(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPositionIsNowOpenTutorialState"))
      {
        // A tutorial state whose interface comes from Mobile.Domain and whose class comes from
        // Mobile.Infrastructure. It is scoped and owned, like the two tutorial states in
        // GetRegistrations190.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.PositionIsNowOpenTutorialState), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IPositionIsNowOpenTutorialState));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Services.Files.Adapters.ITakePhotoAdapter"))
      {
        // The photo-taking adapter is scoped here. Its counterpart IPickPhotoAdapter is answered
        // in GetRegistrations191 with the same kind and flag.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Files.Adapters.TakePhotoAdapter), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Services.Files.Adapters.ITakePhotoAdapter));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorAreaFactory"))
      {
        // A singleton factory, while the three menu-item and title view models after it are scoped
        // and owned.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.ColorAreaFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Controls.ColorPicker.Custom.Models.IColorAreaFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.NewAccount.INewDemoAccountMenuItemViewModel"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.NewAccount.NewDemoAccountMenuItemViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Menu.Items.NewAccount.INewDemoAccountMenuItemViewModel));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.LogLevels.IToggleLogLevelMenuItemViewModel"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Menu.Items.LogLevels.ToggleLogLevelMenuItemViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Menu.Items.LogLevels.IToggleLogLevelMenuItemViewModel));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.RoiChart.IStrategyProviderTitleViewModel"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.RoiChart.StrategyProviderTitleViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.CopyApp.RoiChart.IStrategyProviderTitleViewModel));
      }
      // Written without braces and with fully qualified InstanceKind and Owned names, but it
      // behaves like one more else-if branch. It uses FactoryImplicit, which appears only here and
      // at the matching test for IOrderRejectedItemViewModel in GetRegistrations194. Its
      // Blotter.Items.Trade namespace has no using directive, and the global:: prefixes make one
      // unnecessary.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Trade.IPendingOrderFilledItemViewModel")
          return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.PendingOrderFilledItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.IPendingOrderFilledItemViewModel));
      // Also the fallback for any name that the standalone test just above rejected.
      return EmptyArray;
    }
    
    /// <summary>
    /// Seven entries. The factories, providers and monitors are singletons; the two tutorial states
    /// and the order-range view model are scoped and owned.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations190(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Mobile.Domain.Application.Ready.IReadyStatusMonitorFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.Domain.Application.Ready.ReadyStatusMonitorFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.Application.Ready.IReadyStatusMonitorFactory));
      }
      else if ((serviceType.FullName == "Mobile.Connection.IProtoMessageTypesProvider"))
      {
        // A connection-layer provider from Mobile.Connection, registered as a singleton with
        // Owned.No.
        return CreateRegistrations(typeof(global::Mobile.Connection.ProtoMessageTypesProvider), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Connection.IProtoMessageTypesProvider));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Chart.IHangingTrendbarRequestsInfoProvider"))
      {
        // One singleton exposed under two interfaces: IHangingTrendbarRequestsTrackingService from
        // Infrastructure and IHangingTrendbarRequestsInfoProvider from Domain. Only the Domain one
        // is the key here, so a lookup by the tracking-service interface gets EmptyArray from this
        // method.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Services.HangingTrendbarRequestsTrackingService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Infrastructure.Server.Services.IHangingTrendbarRequestsTrackingService), typeof(global::Mobile.Domain.Chart.IHangingTrendbarRequestsInfoProvider));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFillInKycQuestionnaireTutorialState"))
      {
        // Tutorial states in this method follow the same rule as the one in GetRegistrations189:
        // interface in Domain, class in Infrastructure, ScopedShared_NoUpdate with Owned.Yes.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.FillInKycQuestionnaireTutorialState), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.IFillInKycQuestionnaireTutorialState));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsRealizeProfitTutorialState"))
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.LetsRealizeProfitTutorialState), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.Domain.Tutorial.StateMachine.TutorialStates.ILetsRealizeProfitTutorialState));
      }
      else if ((serviceType.FullName == "Mobile.Infrastructure.Application.States.IPersistenceServiceSaveOnAppDeactivatedMonitor"))
      {
        // A singleton monitor whose interface and class share the
        // Mobile.Infrastructure.Application.States namespace.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Application.States.PersistenceServiceSaveOnAppDeactivatedMonitor), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Infrastructure.Application.States.IPersistenceServiceSaveOnAppDeactivatedMonitor));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderMarketRangeViewModel"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.CreateOrderMarketRangeViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ICreateOrderMarketRangeViewModel));
      }
      // Returned for every name outside the seven tested above.
      return EmptyArray;
    }
    
    /// <summary>
    /// Same lookup pattern. Parsers, splitters and connection checks are singletons. Photo picking
    /// and the Elronex login view model are scoped and owned.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations191(global::System.Type serviceType)
    {
      // First of five tests. The chain stops at the first equal name, and no name occurs twice, so
      // the order of the tests does not change any result.
      if ((serviceType.FullName == "Core.Tools.Application.Exceptions.IStackTraceParser"))
      {
        // The parser interface comes from Core.Tools and its implementation from
        // Core.Tools.Implementation; it is registered as a singleton with Owned.No.
        return CreateRegistrations(typeof(global::Core.Tools.Implementation.Application.Exceptions.StackTraceParser), InstanceKind.Singleton, Owned.No, typeof(global::Core.Tools.Application.Exceptions.IStackTraceParser));
      }
      else if ((serviceType.FullName == "Mobile.Connection.Http.IHttpResponseSplitter"))
      {
        return CreateRegistrations(typeof(global::Mobile.Connection.Http.HttpResponseSplitter), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Connection.Http.IHttpResponseSplitter));
      }
      else if ((serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Filter.IProxiesEnvironmentCheckService"))
      {
        // A proxy-filter check service registered as a singleton, keyed by its interface within
        // the BestProxy.Filter namespace.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Filter.ProxiesEnvironmentCheckService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Filter.IProxiesEnvironmentCheckService));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Services.IShareLinkService"))
      {
        // IShareLinkService is declared under Mobile.ViewModels.Services but built from
        // Mobile.Infrastructure.Services.ShareLinkService, so a view-model contract is met by an
        // infrastructure class.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.ShareLinkService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Services.IShareLinkService));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Services.Files.Adapters.IPickPhotoAdapter"))
      {
        // The only scoped, owned entry in this method; the other four are singletons with
        // Owned.No.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Services.Files.Adapters.PickPhotoAdapter), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Services.Files.Adapters.IPickPhotoAdapter));
      }
      // Returned for every name outside the five tested above.
      return EmptyArray;
    }
    
    /// <summary>
    /// Seven entries. A value source and two factories are singletons; four view-model or handler
    /// types are scoped and owned.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations192(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Mobile.Domain.ProfileManagement.IProfileManagementAvailabilityValueSource"))
      {
        // The interface and class both sit in Mobile.Domain.ProfileManagement, and the class is
        // registered as a singleton.
        return CreateRegistrations(typeof(global::Mobile.Domain.ProfileManagement.ProfileManagementAvailabilityValueSource), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.ProfileManagement.IProfileManagementAvailabilityValueSource));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Symbols.Trade.ISymbolTradeHeaderViewModel"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Symbols.Trade.SymbolTradeHeaderViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Symbols.Trade.ISymbolTradeHeaderViewModel));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertPrototypeViewModelFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.PriceAlerts.ChartPriceAlertPrototypeViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Chart.PriceAlerts.IChartPriceAlertPrototypeViewModelFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IDrawingsControllerFactory"))
      {
        // A factory for drawing controllers registered as a singleton, while the objects it builds
        // are not registered in this method.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingsControllerFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Chart.Drawings.IDrawingsControllerFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IStrategyProvidersTabFooterViewModel"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.StrategyProvidersTabFooterViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IStrategyProvidersTabFooterViewModel));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler.IChatAttachmentHandler"))
      {
        // The chat attachment handler is registered like a view model, scoped and owned, rather
        // than as a singleton service.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler.ChatAttachmentHandler), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler.IChatAttachmentHandler));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyInvestmentContentViewModel"))
      {
        // A blotter content view model, scoped and owned like the other view models in this
        // method.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.CopyInvestmentContentViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Copy.ICopyInvestmentContentViewModel));
      }
      // Returned for every name outside the seven tested above.
      return EmptyArray;
    }
    
    /// <summary>
    /// Seven entries. Every one except the TradeAppViewModel branch is a singleton with Owned.No.
    /// That branch is keyed by the class name, lists ITradeAppViewModel beside it, and is the only
    /// Transient one in the nine methods.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations193(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache.IAssetEconomicCalendarCachingRepositoryFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache.AssetEconomicCalendarCachingRepositoryFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Infrastructure.Server.EconomicCalendar.Repositories.Cache.IAssetEconomicCalendarCachingRepositoryFactory));
      }
      else if ((serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistSearchFiltersProvider"))
      {
        // A watchlist search-filter provider from the server connection layer, registered as a
        // singleton.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Connection.CId.Watchlist.CloudWatchlistSearchFiltersProvider), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Infrastructure.Server.Connection.CId.Watchlist.ICloudWatchlistSearchFiltersProvider));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Time.ITimeService"))
      {
        // ITimeService from Mobile.Domain.Time is met by
        // Mobile.Infrastructure.Services.TimeService, the namespace that also supplies
        // ShareLinkService in GetRegistrations191.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Services.TimeService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.Time.ITimeService));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.ValueSources.Threading.IUIThreadValueSourceFactory"))
      {
        // A singleton factory; as the Threading namespace suggests, the value sources it creates
        // are not registered here themselves.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.ValueSources.Threading.UIThreadValueSourceFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.ValueSources.Threading.IUIThreadValueSourceFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Chart.IViewPortControllerFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Chart.ViewPortControllerFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Chart.IViewPortControllerFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel"))
      {
        // Keyed by the concrete class, with ITradeAppViewModel listed beside it as a second
        // service type. Its namespace has no using directive, which the global:: qualification
        // makes unnecessary.
        // Transient as its Export: the back stack disposes the screen it closes, so a shared
        // instance would come back disposed, its tabs no longer registered.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel), InstanceKind.Transient, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.ITradeAppViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.TradeTabs.TradeAppViewModel));
      }
      else if ((serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.IRayShapeRenderer"))
      {
        // The ray renderer is registered the same way as the dot renderer in GetRegistrations188:
        // a singleton with Owned.No.
        return CreateRegistrations(typeof(global::Mobile.Views.Drawings.ShapeRenderers.RayShapeRenderer), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Views.Drawings.ShapeRenderers.IRayShapeRenderer));
      }
      // Returned for every name outside the seven tested above.
      return EmptyArray;
    }
    
    /// <summary>
    /// Eight chained entries plus one standalone test at the end, the same shape as
    /// GetRegistrations189.
    /// </summary>
    private static SingleThreadComponentRegistration[] GetRegistrations194(global::System.Type serviceType)
    {
      if ((serviceType.FullName == "Mobile.Domain.Account.IEnabledAccountService"))
      {
        return CreateRegistrations(typeof(global::Mobile.Domain.Account.EnabledAccountService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.Account.IEnabledAccountService));
      }
      else if ((serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Deals.IClosingLightDealItemSource"))
      {
        // The interface and class share the Server.Repositories.Deals namespace; the class is a
        // singleton.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Server.Repositories.Deals.ClosingLightDealItemSource), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Infrastructure.Server.Repositories.Deals.IClosingLightDealItemSource));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Copy.PlantStatuses.IPlantStatusRequestService"))
      {
        // PlantStatusRequestService comes from Mobile.Infrastructure.Copy.PlantStatuses, a
        // namespace not imported above; the global:: qualification resolves it.
        return CreateRegistrations(typeof(global::Mobile.Infrastructure.Copy.PlantStatuses.PlantStatusRequestService), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.Copy.PlantStatuses.IPlantStatusRequestService));
      }
      else if ((serviceType.FullName == "Mobile.Domain.Kyc.IKycProfileDepositAvailabilityValueSource"))
      {
        // The interface lives in Mobile.Domain.Kyc and the implementation in
        // Mobile.ViewModels.Kyc, which is not imported; global:: qualifies it.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Kyc.KycProfileDepositAvailabilityValueSource), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.Domain.Kyc.IKycProfileDepositAvailabilityValueSource));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.CreateAccount.Live.IOpenLiveAccountPageService"))
      {
        // The class is named OpenLiveAccountPageServiceProvider while the service is
        // IOpenLiveAccountPageService. The registration ties them by type, not by any naming rule.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Live.OpenLiveAccountPageServiceProvider), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.CreateAccount.Live.IOpenLiveAccountPageService));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel"))
      {
        // Same shape as ReferTabViewModel in GetRegistrations187: keyed by the class name, with
        // both IMainPriceAlertsTabViewModel and the class in the service list. Only the class name
        // finds it here.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel), InstanceKind.ScopedShared_NoUpdate, Owned.Yes, typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IMainPriceAlertsTabViewModel), typeof(global::Mobile.ViewModels.Apps.TradeApp.PriceAlerts.MainPriceAlertsTabViewModel));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionProtectTabViewModelFactory"))
      {
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionProtectTabViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionProtectTabViewModelFactory));
      }
      else if ((serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IAutochartistDetailsViewModelFactory"))
      {
        // The last chained entry is a singleton factory. After it, control falls through to the
        // standalone test below.
        return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.AutochartistDetailsViewModelFactory), InstanceKind.Singleton, Owned.No, typeof(global::Mobile.ViewModels.Apps.TradeApp.Autochartists.Details.IAutochartistDetailsViewModelFactory));
      }
      // A standalone FactoryImplicit test that mirrors the one in GetRegistrations189. It runs
      // only after all eight chained names failed to match.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Items.Trade.IOrderRejectedItemViewModel")
          return CreateRegistrations(typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.OrderRejectedItemViewModel), global::Core.Container.Attributes.InstanceKind.FactoryImplicit, global::Core.Container.Build.Owned.Yes, typeof(global::Mobile.ViewModels.Apps.Blotter.Items.Trade.IOrderRejectedItemViewModel));
      // Returned for every other name, including service types that appear in registration lists
      // above but are never used as keys in this method.
      return EmptyArray;
    }
  }
}
