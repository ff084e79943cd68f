/*
 * Maps a requested service type to component registrations by comparing the type's full name
 * against fixed string literals, one GetRegistrations method per bucket number. Each method tests
 * its names in order and returns on the first equal one. The returned value is CreateRegistrations
 * called with the implementation type, an InstanceKind, an Owned value and the array of service
 * types that implementation is exposed as. If no name in a method's list matches, that method
 * returns EmptyArray, even when the same name appears under another bucket method. The methods are
 * static, keep no state of their own, and touch no shared members except CreateRegistrations and
 * EmptyArray, so any of them can be called on its own in any order.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;

// ReSharper disable All

namespace Mobile.Infrastructure.Container
{
  public partial class CompileTimeRegistrations : ICompileTimeRegistrations
  {
    /// <summary>
    /// Handles bucket 453. Names are compared with C#'s string ==, which is ordinal and
    /// case-sensitive, so a name that differs only in letter case does not match. A type whose
    /// FullName is null, such as a generic type parameter, is unequal to every literal and falls
    /// through to EmptyArray. A null serviceType throws NullReferenceException at the first
    /// FullName read, before any branch is tried.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations453(Type serviceType)
    {
      // The key is the namespace-qualified name, not Type identity, so a type with this exact full
      // name from any assembly selects this branch. Renaming or moving the interface without
      // updating this literal makes the lookup fall through silently instead of failing to
      // compile.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.RenkoBars.IProtoRenkoBidTranslator")
      {
        // Every registration call passes four arguments in the same order: implementation type,
        // lifetime kind, ownership, then the exposed service types. In this file each
        // InstanceKind.Singleton entry is paired with Owned.Externally.
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.ChartSource.RenkoBars.ProtoRenkoBidTranslator),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.ChartSource.RenkoBars.IProtoRenkoBidTranslator)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.Followers.IFollowersLoadingService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Repositories.Copy.Followers.FollowersLoadingService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Repositories.Copy.Followers.IFollowersLoadingService)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Events.Handlers.IAnalyticEventHandlersFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Analytic.Events.Handlers.MobileAnalyticEventHandlersFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Analytic.Events.Handlers.IAnalyticEventHandlersFactory)
          }
        );
      }
      // Each InstanceKind.Transient entry in this file carries Owned.Singleton, the reverse of the
      // singleton entries' pairing. Changing only one of the two values here would break that
      // pairing.
      if (serviceType.FullName == "Mobile.ViewModels.Symbols.Info.Providers.Positions.IPositionsPropertiesProvider")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Symbols.Info.Providers.Positions.PositionsPropertiesProvider),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Symbols.Info.Providers.Positions.IPositionsPropertiesProvider)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Options.IChartTutorialToolbarItemViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Chart.Options.ChartTutorialToolbarItemViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Chart.Options.IChartTutorialToolbarItemViewModel)
          }
        );
      }
      // The factory is a singleton, while several view models it sits between in this method are
      // transient. The lifetime is chosen per entry, not per method or namespace.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.ISizeContextFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.SizeContextFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Sizes.ISizeContextFactory)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabViewModelToolbarItemsProvider")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Charts.ChartsTabViewModelToolbarItemsProvider),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabViewModelToolbarItemsProvider)
          }
        );
      }
      // This branch is keyed on the concrete class name, and the class is its only exposed service
      // type. A request made through any interface that TradingAccountsViewModel implements has a
      // different FullName and does not reach this branch.
      if (serviceType.FullName == "Mobile.ViewModels.Accounts.TradingAccountsViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Accounts.TradingAccountsViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Accounts.TradingAccountsViewModel)
          }
        );
      }
			if (serviceType.FullName == "Mobile.Infrastructure.CId.ELRONEX.IElronexLanguageProvider")
			{
				return CreateRegistrations(typeof(global::Mobile.Infrastructure.CId.ELRONEX.ElronexLanguageProvider), InstanceKind.SingleInstance, Owned.No, new Type[1] { typeof(global::Mobile.Infrastructure.CId.ELRONEX.IElronexLanguageProvider) });
			}
      // Reached only when all nine names above differ from the request. For example, an unknown
      // name costs nine string comparisons before EmptyArray is returned.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 454 with the same first-match rule as GetRegistrations453. Because no name
    /// repeats within the method, the order of the tests changes only how many comparisons run, not
    /// which registration is returned.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations454(Type serviceType)
    {
      // Only IWatchlistSymbolsCacheService's name is tested here, yet the array exposes the
      // implementation under two service types. A request whose FullName is
      // IWatchlistSymbolsCacheRepository fails this comparison and continues to the next test.
      if (serviceType.FullName == "Mobile.Domain.Watchlist.IWatchlistSymbolsCacheService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Domain.Watchlist.WatchlistSymbolsCacheService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.Watchlist.IWatchlistSymbolsCacheService),
            typeof(global::Mobile.Domain.Watchlist.IWatchlistSymbolsCacheRepository)
          }
        );
      }
      // The interface and the implementation share a namespace, and only the interface name is the
      // key. Renaming GetSymbolPromiseFactory changes the typeof below but not this literal.
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Symbol.IGetSymbolPromiseFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.Symbol.GetSymbolPromiseFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.Symbol.IGetSymbolPromiseFactory)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandWithBusyFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Commands.Async.Factories.AsyncMobileRelayCommandWithBusyFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Commands.Async.Factories.IAsyncMobileRelayCommandWithBusyFactory)
          }
        );
      }
      // The event source is a singleton with external ownership. The registration itself does not
      // say whether every subscriber sees the same object.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.IBuySellClickedFromWatchlistEventSource")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.BuySellClickedFromWatchlistEventSource),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Watchlist.IBuySellClickedFromWatchlistEventSource)
          }
        );
      }
      // No branch matched the requested full name.
			// Matched by the concrete class name; the registration also serves
			// IElronexCreateAccountViewModel.
			if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Elronex.ElronexCreateAccountViewModel")
			{
				return CreateRegistrations(typeof(global::Mobile.ViewModels.CreateAccount.Elronex.ElronexCreateAccountViewModel), InstanceKind.None, Owned.Yes, new Type[2]
				{
					typeof(global::Mobile.ViewModels.CreateAccount.Elronex.IElronexCreateAccountViewModel),
					typeof(global::Mobile.ViewModels.CreateAccount.Elronex.ElronexCreateAccountViewModel)
				});
			}
      // Reached after all five tests in this method fail. A name handled by another bucket method
      // still ends here with EmptyArray.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 455, the longest list here, with twelve names. A request for
    /// IFindAndAddSymbolsMenuItemViewModel runs all twelve comparisons and succeeds on the last. An
    /// unknown name runs the same twelve and then gets EmptyArray.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations455(Type serviceType)
    {
      // The interface and the implementation are both in
      // Mobile.Domain.Repositories.Collections.Joint, so this entry maps a domain interface to a
      // domain class rather than to an infrastructure type.
      if (serviceType.FullName == "Mobile.Domain.Repositories.Collections.Joint.IJointRepositoryItemsCollectionFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Domain.Repositories.Collections.Joint.JointRepositoryItemsCollectionFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.Repositories.Collections.Joint.IJointRepositoryItemsCollectionFactory)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.IHoldInvestmentQuestionTranslator")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.HoldInvestmentQuestionTranslator),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.IHoldInvestmentQuestionTranslator)
          }
        );
      }
      // The implementation's name differs from the interface's. Requests for IPhotoPluginWrapper
      // are served by XamarinEssentialsMediaPickerWrapper, and this entry names that
      // implementation only through the typeof argument below.
      if (serviceType.FullName == "Mobile.Infrastructure.Services.Photo.IPhotoPluginWrapper")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Services.Photo.XamarinEssentialsMediaPickerWrapper),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Services.Photo.IPhotoPluginWrapper)
          }
        );
      }
      // The interface lives in Mobile.Domain and the implementation in Mobile.Infrastructure. The
      // lookup key is the interface's name, not the implementation's, so moving
      // FollowerStatisticRepository does not change this literal.
      if (serviceType.FullName == "Mobile.Domain.Copy.Followers.IFollowerStatisticRepository")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Repositories.Copy.Followers.Statistic.FollowerStatisticRepository),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.Copy.Followers.IFollowerStatisticRepository)
          }
        );
      }
      // PopupNotificationService is listed under two service types, IMobileNotificationAggregator
      // and IPopupNotificationService. Only the aggregator's name is tested in this method, so
      // this branch is reached through that name alone.
      if (serviceType.FullName == "Mobile.ViewModels.Notifications.IMobileNotificationAggregator")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Notifications.PopupNotificationService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Notifications.IMobileNotificationAggregator),
            typeof(global::Mobile.Domain.PopupNotifications.IPopupNotificationService)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Controls.ColorPicker.Standard.Row.IStandardColorPickerRowViewModelFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Controls.ColorPicker.Standard.Row.StandardColorPickerRowViewModelFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Controls.ColorPicker.Standard.Row.IStandardColorPickerRowViewModelFactory)
          }
        );
      }
      // The triangle message strategy is registered as a singleton. Its interface name is the key
      // here, and the rectangle coordinate service that follows is a separate entry with its own
      // key.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.ITriangleMessageStrategy")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.TriangleMessageStrategy),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.ITriangleMessageStrategy)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.IGetPixelCoordinatesForRectangleService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.GetPixelCoordinatesForRectangleService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle.IGetPixelCoordinatesForRectangleService)
          }
        );
      }
      // Keyed on the concrete class name, with the class as its only exposed service type. A
      // request for this view model must use the class itself, because no interface name leads
      // here.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ModifyPositionTabbedViewModel)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ISharePositionToolbarItemViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.SharePositionToolbarItemViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.ISharePositionToolbarItemViewModel)
          }
        );
      }
      // This factory is a singleton with external ownership, unlike the transient view models on
      // either side of it. The factory's lifetime is set independently of the objects it produces.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionChartTabViewModelFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.ModifyPositionChartTabViewModelFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.IModifyPositionChartTabViewModelFactory)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.FindAndAddSymbols.IFindAndAddSymbolsMenuItemViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.Menu.Items.FindAndAddSymbols.FindAndAddSymbolsMenuItemViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.Menu.Items.FindAndAddSymbols.IFindAndAddSymbolsMenuItemViewModel)
          }
        );
      }
      // Reached after twelve failed comparisons, then returns EmptyArray rather than null.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 456 with three names, tested in order. An unmatched name costs three
    /// comparisons before EmptyArray.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations456(Type serviceType)
    {
      // The key is a Mobile.Domain.Account interface, but the implementation comes from
      // Mobile.Infrastructure.Server.CreateAccount. Callers asking by the domain interface receive
      // the server-side class.
      if (serviceType.FullName == "Mobile.Domain.Account.ICreateLiveTraderAccountController")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.CreateAccount.CreateLiveTraderAccountController),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.Account.ICreateLiveTraderAccountController)
          }
        );
      }
      // The thread-safe wrapper view model is transient, so it uses the Transient kind with
      // Owned.Singleton, the same pairing as the other view models in this file.
      if (serviceType.FullName == "Mobile.ViewModels.Notifications.INotificationThreadSafeWrapperViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Notifications.NotificationThreadSafeWrapperViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Notifications.INotificationThreadSafeWrapperViewModel)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ISizeWithExpectedMarginViewModelFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.SizeWithExpectedMarginViewModelFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin.ISizeWithExpectedMarginViewModelFactory)
          }
        );
      }
      // Returned when none of the three names match.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 457 with nine names. A request for ITimeZoneOffsetsProvider matches on the
    /// first comparison. IStrategyProviderAverageFollowersCalculator needs all nine comparisons.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations457(Type serviceType)
    {
      if (serviceType.FullName == "Mobile.Domain.User.ITimeZoneOffsetsProvider")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Domain.User.TimeZoneOffsetsProvider),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.User.ITimeZoneOffsetsProvider)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Trendbars.Translators.IProtoTrendBarTranslator")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.Trendbars.Translators.ProtoTrendBarTranslator),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.Trendbars.Translators.IProtoTrendBarTranslator)
          }
        );
      }
      // This is the only entry in this method outside Mobile.Domain, Mobile.Infrastructure and
      // Mobile.ViewModels. It is transient, using the same Transient and Owned.Singleton pair as
      // the view models.
      if (serviceType.FullName == "Mobile.AlgoModel.DataManager.IUIThreadDataManagerSynchronizationContainer")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.AlgoModel.DataManager.UIThreadDataManagerSynchronizationContainer),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.AlgoModel.DataManager.IUIThreadDataManagerSynchronizationContainer)
          }
        );
      }
      // The interface is declared under Mobile.ViewModels, but its implementation lives in
      // Mobile.Infrastructure.Repositories. The key follows the interface's namespace, not the
      // implementation's.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IFilteredStrategySortingNotificationService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Repositories.Copy.StrategyProviders.FilteredStrategySortingNotificationService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IFilteredStrategySortingNotificationService)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Chat.MarkMessagesAsRead.IChatMarkMessagesAsReadService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Chat.MarkMessagesAsRead.ChatMarkMessagesAsReadService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Chat.MarkMessagesAsRead.IChatMarkMessagesAsReadService)
          }
        );
      }
      // The interface is a Mobile.Domain.Chart.Workspaces type, served by a class in the
      // differently named Mobile.Infrastructure.Chart.Workspace namespace, so the two qualified
      // names do not share a prefix beyond Mobile.
      if (serviceType.FullName == "Mobile.Domain.Chart.Workspaces.IWorkspaceCreatorService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Chart.Workspace.WorkspaceCreatorService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.Chart.Workspaces.IWorkspaceCreatorService)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Services.IShortMonthFormatService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Services.ShortMonthFormatService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Services.IShortMonthFormatService)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewMarketDepthCardViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.SymbolOverviewMarketDepthCardViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.ISymbolOverviewMarketDepthCardViewModel)
          }
        );
      }
      // Although its name ends in Calculator, this entry is transient, with Owned.Singleton,
      // rather than a singleton.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderAverageFollowersCalculator")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.StrategyProviderAverageFollowersCalculator),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview.IStrategyProviderAverageFollowersCalculator)
          }
        );
      }
      // Reached after all nine names fail to match.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 458 with four names. The first three are singletons and the last is a
    /// transient view model.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations458(Type serviceType)
    {
      if (serviceType.FullName == "Mobile.Infrastructure.Server.SymbolDescription.ISymbolDescriptionLoader")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.SymbolDescription.SymbolDescriptionLoader),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.SymbolDescription.ISymbolDescriptionLoader)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.ProfileManagement.Translation.ITradingPurposeQuestionTranslator")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.TradingPurposeQuestionTranslator),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.ProfileManagement.Translation.ITradingPurposeQuestionTranslator)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.Trading.IOrderTypeForAnalyticProvider")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Analytic.Monitors.Trading.OrderTypeForAnalyticProvider),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Analytic.Monitors.Trading.IOrderTypeForAnalyticProvider)
          }
        );
      }
      // Transient header view model keyed by its interface. A different IChartsTabHeaderViewModel
      // implementation would need only the typeof below changed.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabHeaderViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Charts.ChartsTabHeaderViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Charts.IChartsTabHeaderViewModel)
          }
        );
      }
      // Returned when the four comparisons above all fail.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 459. Its three entries are all singletons with Owned.Externally, each keyed
    /// by an interface in the same namespace as its implementation.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations459(Type serviceType)
    {
      if (serviceType.FullName == "Mobile.AlgoModel.Filter.IAlgoNameFilter")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.AlgoModel.Filter.AlgoNameFilter),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.AlgoModel.Filter.IAlgoNameFilter)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Translators.ICopyAvailableFundsTranslator")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Translators.CopyAvailableFundsTranslator),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Translators.ICopyAvailableFundsTranslator)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.IGetPixelCoordinatesForTextService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.GetPixelCoordinatesForTextService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingModels.Text.IGetPixelCoordinatesForTextService)
          }
        );
      }
      // Returned after three failed comparisons.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 460 with eleven names. Two of them, TransactionsTabViewModel and
    /// FollowerDetailsViewModel, are keyed on concrete class names while exposing an interface as
    /// well.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations460(Type serviceType)
    {
      // The implementation MobileDealRequestStartTimeProvider sits in Mobile.Domain.Repositories,
      // one namespace above the Deals namespace of its interface.
      if (serviceType.FullName == "Mobile.Domain.Repositories.Deals.IDealRequestStartTimeProvider")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Domain.Repositories.MobileDealRequestStartTimeProvider),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.Repositories.Deals.IDealRequestStartTimeProvider)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Connection.Http.IHttpTextSerializer")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Connection.Http.HttpTextSerializer),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Connection.Http.IHttpTextSerializer)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IServerSessionIdProvider")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.Translators.ServerSessionIdProvider),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.Translators.IServerSessionIdProvider)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.FrequencyLimit.IGetRangeBarsRetryIntervalProvider")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.ChartSource.FrequencyLimit.GetRangeBarsRetryIntervalProvider),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.ChartSource.FrequencyLimit.IGetRangeBarsRetryIntervalProvider)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Domain.Tutorial.IDemoAccountForTutorialValueSource")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Tutorial.DemoAccountForTutorialValueSource),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Domain.Tutorial.IDemoAccountForTutorialValueSource)
          }
        );
      }
      // The chart position collection is transient with Owned.Singleton, so it is registered like
      // the view models rather than like the singleton services in this method.
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.IChartPositionCollection")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Chart.Trades.Positions.ChartPositionCollection),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Chart.Trades.Positions.IChartPositionCollection)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.TradingCentral.Details.ITradingCentralTargetDetailsViewModelFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Chart.Targets.TradingCentral.Details.TradingCentralTargetDetailsViewModelFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Chart.Targets.TradingCentral.Details.ITradingCentralTargetDetailsViewModelFactory)
          }
        );
      }
      // Keyed on the class name, yet the array also lists ITransactionsTabViewModel. A lookup by
      // that interface's name fails this comparison, so the interface is listed only as an exposed
      // type of this entry.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Transactions.ITransactionsTabViewModel),
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Transactions.TransactionsTabViewModel)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.SizeViewModelWithDescription),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.EmailStatementsViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.EmailStatementsViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements.EmailStatementsViewModel)
          }
        );
      }
      // Same shape as the transactions entry: matched by the concrete class, exposed as both
      // IFollowerDetailsViewModel and the class. Requests naming the interface do not match this
      // string.
      if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.FollowerDetailsViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.Details.FollowerDetailsViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.Details.IFollowerDetailsViewModel),
            typeof(global::Mobile.ViewModels.Apps.CopyApp.Copying.Details.FollowerDetailsViewModel)
          }
        );
      }
      // Reached after all eleven comparisons fail.
      return EmptyArray;
    }
    /// <summary>
    /// Handles bucket 461 with five names, tested in order. An unmatched name costs five
    /// comparisons before EmptyArray.
    /// </summary>
    static private SingleThreadComponentRegistration[] GetRegistrations461(Type serviceType)
    {
      if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Filter.IProxyFilterFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Filter.ProxyFilterFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Server.Connections.BestProxy.Filter.IProxyFilterFactory)
          }
        );
      }
      if (serviceType.FullName == "Mobile.Infrastructure.Chart.Complementers.IChartJsonComplementerService")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.Infrastructure.Chart.Complementers.ChartJsonComplementerService),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.Infrastructure.Chart.Complementers.IChartJsonComplementerService)
          }
        );
      }
      // Keyed on the concrete CIdCreateAccountViewModel class, which is also its only exposed
      // service type.
      if (serviceType.FullName == "Mobile.ViewModels.CId.CIdCreateAccountViewModel")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.CId.CIdCreateAccountViewModel),
          InstanceKind.Transient,
          Owned.Singleton,
          new[]
          {
            typeof(global::Mobile.ViewModels.CId.CIdCreateAccountViewModel)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IDrawingCollectionViewModelFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Chart.Drawings.DrawingCollectionViewModelFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Chart.Drawings.IDrawingCollectionViewModelFactory)
          }
        );
      }
      if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewMainCardViewModelFactory")
      {
        return CreateRegistrations
        (
          typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.SymbolOverviewMainCardViewModelFactory),
          InstanceKind.Singleton,
          Owned.Externally,
          new[]
          {
            typeof(global::Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewMainCardViewModelFactory)
          }
        );
      }
      // Returned when none of the five names in this bucket match. The caller receives EmptyArray
      // rather than null, so it does not need a null check for this method's result.
      return EmptyArray;
    }
  }
}
