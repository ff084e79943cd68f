/*
 * Maps a requested service type to the registrations that can satisfy it. It compares the type's
 * full name with fixed strings and, on a match, passes CreateRegistrations the implementation
 * type, an instance kind, an ownership flag and the array of service types the registration
 * exposes. Each numbered GetRegistrations method covers its own small set of names, returns at the
 * first match, and falls through to EmptyArray when nothing matches. The methods share no state
 * and can be called in any order. In this file every Singleton entry passes Owned.No and every
 * SeparateOwner entry passes Owned.Yes.
 */
using System;
using Core.Container.Build;
using Core.Container.Registry;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Container;

public partial class CompileTimeRegistrations : ICompileTimeRegistrations
{
    /// <summary>
    /// Checks up to ten names in sequence. The names are all distinct, so their order changes only
    /// how many string comparisons a lookup costs, never which registration it gets. A name not
    /// listed here, such as the concrete StartCopyingViewModel, fails all ten comparisons and ends
    /// at EmptyArray.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations236(Type serviceType)
    {
        // The string == operator on FullName is ordinal and case-sensitive, and FullName carries
        // no assembly name, so a type with this full name from any assembly matches. A null
        // serviceType throws NullReferenceException here, and a type whose FullName is null, such
        // as a generic type parameter, matches no branch.
        if (serviceType.FullName == "Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo.IProxyConnectionsInfoTranslator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo.ProxyConnectionsInfoTranslator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Connections.BestProxy.Measure.ConnectionsInfo.IProxyConnectionsInfoTranslator)});
        }
        else if (serviceType.FullName == "Mobile.Infrastructure.Chart.SharedCharts.ISharedChartTranslator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Chart.SharedCharts.SharedChartTranslator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Chart.SharedCharts.ISharedChartTranslator)});
        }
        else if (serviceType.FullName == "Mobile.Domain.Account.TemporaryUnavailable.ITemporaryUnavailableAccountsMonitor")
        {
            // The requested contract is in the Mobile.Domain namespace but the class handed over
            // is in Mobile.Infrastructure, so this entry is where the domain interface meets its
            // infrastructure implementation.
            return CreateRegistrations(typeof(Mobile.Infrastructure.Account.TemporaryUnavailable.TemporaryUnavailableAccountsMonitor), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Domain.Account.TemporaryUnavailable.ITemporaryUnavailableAccountsMonitor)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolListViewModel")
        {
            // The requested type is itself the concrete class, so the implementation and the only
            // exposed service are the same type, and no interface name leads to this entry.
            return CreateRegistrations(typeof(Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolListViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Symbols.AffectedSymbols.AffectedSymbolListViewModel)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Settings.AssetsSettings.IAssetsSettingsTabViewModel")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Settings.AssetsSettings.AssetsSettingsTabViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Settings.AssetsSettings.IAssetsSettingsTabViewModel)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IEquidistantPriceChannelCoordinateParametersFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.EquidistantPriceChannelCoordinateParametersFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IEquidistantPriceChannelCoordinateParametersFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.News.IDayDescriptionService")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.News.DayDescriptionService), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.News.IDayDescriptionService)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context.IStrategyProviderContextFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context.StrategyProviderContextFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context.IStrategyProviderContextFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingViewModel")
        {
            // The exposed array lists both the interface and the concrete class, but this method
            // matches only the interface name; a request for StartCopyingViewModel by its own full
            // name does not reach this branch.
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStartCopyingViewModel), typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StartCopyingViewModel)});
        }
        else if (serviceType.FullName == "Mobile.Views.Drawings.IObliqueLevelsRenderer")
        {
            return CreateRegistrations(typeof(Mobile.Views.Drawings.ObliqueLevelsRenderer), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Views.Drawings.IObliqueLevelsRenderer)});
        }
        // Reached only after every comparison above fails; no implementation type is touched for
        // an unknown name.
        return EmptyArray;
    }

    /// <summary>
    /// Four candidates. A request for ILineParametersFactory fails the first three comparisons and
    /// matches the fourth, so LineParametersFactory is passed as a Singleton with Owned.No and
    /// exposed only as that interface.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations237(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsPlantsRepository")
        {
            // The only SeparateOwner entry in this method, paired with Owned.Yes as everywhere in
            // this file; like the monitor in GetRegistrations236, it maps a Mobile.Domain contract
            // to a Mobile.Infrastructure class.
            return CreateRegistrations(typeof(Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.ParentAccountsPlantsRepository), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector.IParentAccountsPlantsRepository)});
        }
        else if (serviceType.FullName == "Mobile.Infrastructure.Application.ICurrentAppAutomaticInitializationService")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Application.CurrentAppAutomaticInitializationService), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Application.ICurrentAppAutomaticInitializationService)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStrategyProviderItemProviderFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.StrategyProviderItemProviderFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.IStrategyProviderItemProviderFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Chart.Panels.Drawings.ILineParametersFactory")
        {
            // The interface is under Mobile.ViewModels but the implementation is under
            // Mobile.Views, so this typeof ties the registrations to the Views types as well as
            // the view-model ones.
            return CreateRegistrations(typeof(Mobile.Views.Drawings.LineParametersFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Panels.Drawings.ILineParametersFactory)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Four candidates, two Singletons and two SeparateOwner. The instance kind plays no part in
    /// matching; it is only forwarded to CreateRegistrations along with the implementation type.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations238(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedSubscriptionManager")
        {
            // Contract and implementation both live in Mobile.Domain.Symbols.MarketDepth.Cached,
            // unlike the Domain-to-Infrastructure entries elsewhere in this file.
            return CreateRegistrations(typeof(Mobile.Domain.Symbols.MarketDepth.Cached.MarketDepthCachedSubscriptionManager), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Domain.Symbols.MarketDepth.Cached.IMarketDepthCachedSubscriptionManager)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewQuickTradeMainCardViewModel")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.SymbolOverviewQuickTradeMainCardViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main.ISymbolOverviewQuickTradeMainCardViewModel)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IEntryPriceViewModelFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.EntryPriceViewModelFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.IEntryPriceViewModelFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IStrategiesFilter")
        {
            // This filter is registered as SeparateOwner with Owned.Yes rather than as a Singleton
            // like the factory before it; the pair is passed through unchanged.
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.StrategiesFilter), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.IStrategiesFilter)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Five candidates. A request for IFibonacciExpansionRenderer costs five comparisons, the same
    /// as a miss, which makes the same five comparisons before returning EmptyArray.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations239(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.Builder.IMenuItemsCollectionBuilder")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.Builder.MenuItemsCollectionBuilder), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Services.Navigation.Builder.IMenuItemsCollectionBuilder)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Dialogs.ColorPicker.IColorSelectionService")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.ColorPicker.ColorSelectionService), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Dialogs.ColorPicker.IColorSelectionService)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.Validation.Price.IGslPriceLimitValueSourceFactory")
        {
            // Unlike the other factories in this method, this one is SeparateOwner. A change to
            // its kind would also need a change to the ownership flag to keep the
            // Singleton/Owned.No and SeparateOwner/Owned.Yes pairing that holds across this file.
            return CreateRegistrations(typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.GslPriceLimitValueSourceFactory), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Controls.Protections.Validation.Price.IGslPriceLimitValueSourceFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IMainThreadBeamCoordinateParametersFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.MainThreadBeamCoordinateParametersFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.IMainThreadBeamCoordinateParametersFactory)});
        }
        else if (serviceType.FullName == "Mobile.Views.Drawings.IFibonacciExpansionRenderer")
        {
            return CreateRegistrations(typeof(Mobile.Views.Drawings.FibonacciExpansionRenderer), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Views.Drawings.IFibonacciExpansionRenderer)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Six candidates spanning Domain, Infrastructure and ViewModels. Of the two Mobile.Domain
    /// contracts, one resolves to a class in Mobile.Domain and the other to a class in
    /// Mobile.Infrastructure, as the typeof arguments show.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations240(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Domain.Symbols.Quotes.ISpotQuoteSubscriptionPromiseManager")
        {
            // Both the contract and its implementation are in Mobile.Domain.Symbols.Quotes, and
            // this entry is SeparateOwner with Owned.Yes, not a Singleton.
            return CreateRegistrations(typeof(Mobile.Domain.Symbols.Quotes.SpotQuoteSubscriptionPromiseManager), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.Domain.Symbols.Quotes.ISpotQuoteSubscriptionPromiseManager)});
        }
        else if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdUserProfileMementoTranslator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.CIdUserProfileMementoTranslator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Connection.CId.Authentication.ICIdUserProfileMementoTranslator)});
        }
        else if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICongratulationsOnFirstTradeTutorialState")
        {
            // A Mobile.Domain tutorial-state contract resolved to a Mobile.Infrastructure class.
            // It is SeparateOwner with Owned.Yes, so it differs from the Singleton translator
            // matched just before it.
            return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.CongratulationsOnFirstTradeTutorialState), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.ICongratulationsOnFirstTradeTutorialState)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Controls.SizeControl.UnitsControl.IUnitsViewModelFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Controls.SizeControl.UnitsControl.UnitsViewModelFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Controls.SizeControl.UnitsControl.IUnitsViewModelFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IDistanceCalculationService")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.DistanceCalculationService), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl.IDistanceCalculationService)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.IFollowerPerformanceTabViewModel")
        {
            // The last of the three SeparateOwner entries in this method; the other three
            // candidates are Singletons with Owned.No.
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.FollowerPerformanceTabViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.IFollowerPerformanceTabViewModel)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Six candidates, two of which are matched by a concrete class name rather than by an
    /// interface name, so a lookup by those interfaces does not hit them here.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations241(Type serviceType)
    {
        // Matched by the concrete TimerFactory name, not by ITimerFactory. The registration
        // exposes both types, but within this method a request carrying ITimerFactory's full name
        // fails all six comparisons and returns EmptyArray.
        if (serviceType.FullName == "Core.Tools.Implementation.Time.TimerFactory")
        {
            return CreateRegistrations(typeof(Core.Tools.Implementation.Time.TimerFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Core.Tools.Time.ITimerFactory), typeof(Core.Tools.Implementation.Time.TimerFactory)});
        }
        else if (serviceType.FullName == "Mobile.Domain.ValueSources.IVariableValueSourceFactory")
        {
            return CreateRegistrations(typeof(Mobile.Domain.ValueSources.VariableValueSourceFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Domain.ValueSources.IVariableValueSourceFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Orders.Create.Pending.Strategies.INewLimitOrderStrategy")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Orders.Create.Pending.Strategies.NewLimitOrderStrategy), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Orders.Create.Pending.Strategies.INewLimitOrderStrategy)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider.IBbspTargetTradingDataProviderFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider.BbspTargetTradingDataProviderFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider.IBbspTargetTradingDataProviderFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.INewPendingOrderTakeProfitViewModelFactory")
        {
            // The only factory in this method registered as SeparateOwner with Owned.Yes; the
            // three factories and the strategy above it are Singletons.
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.NewPendingOrderTakeProfitViewModelFactory), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder.INewPendingOrderTakeProfitViewModelFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel")
        {
            // Same shape as the TimerFactory entry: matched by the concrete
            // ModifyPendingOrderViewModel name, exposing IModifyPendingOrderViewModel first and
            // the class second.
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Only two candidates, both Singletons with Owned.No; any other name costs two comparisons and
    /// ends at EmptyArray.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations242(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Infrastructure.Account.ISharedAccountNotificationVisibilityCalculator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Account.SharedAccountNotificationVisibilityCalculator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Account.ISharedAccountNotificationVisibilityCalculator)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Dialogs.IDialogPostponeService")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Dialogs.DialogPostponeService), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Dialogs.IDialogPostponeService)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Four candidates, two Singletons and two SeparateOwner, drawn from the Domain and Connection
    /// namespaces.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations243(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthDelayProvider")
        {
            return CreateRegistrations(typeof(Mobile.Domain.Symbols.MarketDepth.Cached.RefreshMarketDepthDelayProvider), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Domain.Symbols.MarketDepth.Cached.IRefreshMarketDepthDelayProvider)});
        }
        else if (serviceType.FullName == "Mobile.Connection.Handlers.Outbound.IProtoToProtoMessageHandler")
        {
            // Contract and implementation are both in Mobile.Connection.Handlers.Outbound; it is
            // one of the two SeparateOwner entries here, next to the HTTP request service.
            return CreateRegistrations(typeof(Mobile.Connection.Handlers.Outbound.ProtoToProtoMessageHandler), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.Connection.Handlers.Outbound.IProtoToProtoMessageHandler)});
        }
        else if (serviceType.FullName == "Mobile.Connection.Http.IHttpGetRequestService")
        {
            // The contract is named under Mobile.Connection.Http but the class is in
            // Mobile.Infrastructure.Http, so resolving this interface hands out a type from
            // another namespace tree.
            return CreateRegistrations(typeof(Mobile.Infrastructure.Http.HttpGetRequestService), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.Connection.Http.IHttpGetRequestService)});
        }
        else if (serviceType.FullName == "Mobile.Domain.Account.IRevokedByUserAccountIdsProvider")
        {
            // Another Mobile.Domain contract resolved to a Mobile.Infrastructure class, registered
            // as a Singleton with Owned.No.
            return CreateRegistrations(typeof(Mobile.Infrastructure.Account.RevokedByUserAccountIdsProvider), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Domain.Account.IRevokedByUserAccountIdsProvider)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Seven candidates. The first six are Singletons with Owned.No and only the last, a view
    /// model, is SeparateOwner; a miss costs seven comparisons.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations244(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.ISponsorSettingsTranslator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.SponsorSettingsTranslator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Repositories.Social.InviteLinks.ISponsorSettingsTranslator)});
        }
        else if (serviceType.FullName == "Mobile.Domain.CId.Watchlist.ICloudWatchlistService")
        {
            // The watchlist contract is in Mobile.Domain.CId, while the class is in
            // Mobile.Infrastructure.Server.Connection.CId, a different sub-namespace from the
            // contract.
            return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Connection.CId.Watchlist.CloudWatchlistService), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Domain.CId.Watchlist.ICloudWatchlistService)});
        }
        else if (serviceType.FullName == "Mobile.Connection.Connection.Channel.INetworkChannelFactory")
        {
            // The channel factory contract is under Mobile.Connection.Connection.Channel and its
            // class under Mobile.Infrastructure.Server.Channel; it is exposed only as the
            // interface.
            return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Channel.NetworkChannelFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Connection.Connection.Channel.INetworkChannelFactory)});
        }
        else if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITextForTradeButtonsTutorialStateProvider")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons.TextForTradeButtonsTutorialStateProvider), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons.ITextForTradeButtonsTutorialStateProvider)});
        }
        else if (serviceType.FullName == "Mobile.Infrastructure.Connection.IResponsePublisherPerformanceMonitor")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Connection.ResponsePublisherPerformanceMonitor), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Connection.IResponsePublisherPerformanceMonitor)});
        }
        else if (serviceType.FullName == "Mobile.Infrastructure.Analytic.Monitors.Identification.IAnalyticsAuthenticationChannelTranslator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Analytic.Monitors.Identification.AnalyticsAuthenticationChannelTranslator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Analytic.Monitors.Identification.IAnalyticsAuthenticationChannelTranslator)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolStatusMessageForSymbolOverviewViewModel")
        {
            // The only SeparateOwner entry in this method, with Owned.Yes as its pair.
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.SymbolStatusMessageForSymbolOverviewViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.SymbolOverview.ISymbolStatusMessageForSymbolOverviewViewModel)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Four candidates: two Singletons with Owned.No, followed by two SeparateOwner view models
    /// with Owned.Yes.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations245(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Infrastructure.Server.Partners.History.IPartnerDealTranslator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Server.Partners.History.PartnerDealTranslator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Server.Partners.History.IPartnerDealTranslator)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Instrumentation.Collections.IViewModelCollectionFactory")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Instrumentation.Collections.ViewModelCollectionFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Instrumentation.Collections.IViewModelCollectionFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Chart.Targets.Bbsp.IUIThreadBbspTargetViewModel")
        {
            // A view-model interface mapped to its class as SeparateOwner, exposed only under the
            // interface name.
            return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Targets.Bbsp.UIThreadBbspTargetViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Chart.Targets.Bbsp.IUIThreadBbspTargetViewModel)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel")
        {
            // Matched by the concrete EditWatchlistViewModel name while exposing
            // IEditWatchlistViewModel and the class. Within this method, a lookup by the
            // interface's full name reaches EmptyArray after four comparisons.
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.IEditWatchlistViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Watchlist.EditWatchlistViewModel)});
        }
        return EmptyArray;
    }

    /// <summary>
    /// Five candidates. A request for IModifyOrderExpiryViewModel fails four comparisons and
    /// matches the fifth; any unlisted name fails all five.
    /// </summary>
    static SingleThreadComponentRegistration[] GetRegistrations246(Type serviceType)
    {
        if (serviceType.FullName == "Mobile.Infrastructure.Symbols.IGslScheduleTranslator")
        {
            return CreateRegistrations(typeof(Mobile.Infrastructure.Symbols.GslScheduleTranslator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.Infrastructure.Symbols.IGslScheduleTranslator)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IFundsManagementActionCalculator")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Services.Navigation.FundsManagementActionCalculator), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Services.Navigation.IFundsManagementActionCalculator)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerHistoryTabViewModel")
        {
            // Matched by the interface name but exposing both the interface and the concrete
            // class, the same arrangement as the StartCopying view model in GetRegistrations236.
            return CreateRegistrations(typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.IPartnerHistoryTabViewModel), typeof(Mobile.ViewModels.PartnerProgram.PartnerCenter.History.PartnerHistoryTabViewModel)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.IOrderEntryPriceViewModelFactory")
        {
            // A Singleton factory with Owned.No, placed between two SeparateOwner view models; the
            // order of branches here has no effect on results because every name is distinct.
            return CreateRegistrations(typeof(Mobile.ViewModels.Chart.Trades.OrderEntryPriceViewModelFactory), InstanceKind.Singleton, Owned.No, new Type[]{typeof(Mobile.ViewModels.Chart.Trades.IOrderEntryPriceViewModelFactory)});
        }
        else if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderExpiryViewModel")
        {
            return CreateRegistrations(typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.ModifyOrderExpiryViewModel), InstanceKind.SeparateOwner, Owned.Yes, new Type[]{typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderExpiryViewModel)});
        }
        // Reached only when none of the five full names matched.
        return EmptyArray;
    }
}
