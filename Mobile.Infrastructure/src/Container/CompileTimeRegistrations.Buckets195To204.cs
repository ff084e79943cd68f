/*
 * Looks up container registrations for a requested service type within the buckets numbered 195 to
 * 204 of the partial CompileTimeRegistrations class. Each GetRegistrationsNNN method compares the
 * requested type's full name with a fixed set of string literals. On a match it hands
 * CreateRegistrations four things: the implementation type, its instance kind, its ownership mode
 * and the service types it is exposed as. A name that matches nothing falls through to EmptyArray.
 * Throughout these buckets every Single registration pairs with Owned.Self, every ComponentScoped
 * one with Owned.Owner, and the one PerDependency registration with Owned.Yes.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Registry;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Chart;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers;
using Mobile.Domain.Trade.History;
using Mobile.Domain.Trading.Signals.TradingCentral;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Chart;
using Mobile.Infrastructure.Server.Connection.Maintenance;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Repositories.Copy.StrategyProviders;
using Mobile.Infrastructure.Server.ChartSource.FrequencyLimit;
using Mobile.Infrastructure.Server.CId;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.ProfileManagement;
using Mobile.Infrastructure.Server.Repositories.Positions.Calculations;
using Mobile.Infrastructure.Server.Symbol;
using Mobile.Infrastructure.Server.Translators;
using Mobile.Infrastructure.Trading.Signals.TradingCentral;
using Mobile.Infrastructure.Tutorial;
using Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment;
using Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards;
using Mobile.ViewModels.Apps.Menu.Items.NewAccount;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info.Providers.Size;
using Mobile.ViewModels.TestTools.Charts;
using Mobile.Views.Drawings.ShapeRenderers;
using Mobile.Views.TrendBars;
using Core.Tools.Random;
using Mobile.AlgoModel.Chart;
using Mobile.Connection.Maintenance;
using Mobile.Domain.MaintenanceMode;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Connection.OAuth;
using Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories;
using Mobile.Infrastructure.Server.Deals;
using Mobile.Infrastructure.Services;
using Mobile.Infrastructure.Services.Time;

namespace Mobile.Infrastructure.Container
{
    public partial class CompileTimeRegistrations : ICompileTimeRegistrations
    {
        /// <summary>
        /// Answers for four service names. The test is an ordinal, case-sensitive string comparison
        /// on Type.FullName, not a Type equality check. If an interface is renamed or moved to
        /// another namespace, its literal must be edited by hand. The typeof arguments keep
        /// compiling while the stale string makes this method return EmptyArray for that type. A
        /// Type whose FullName is null, such as a generic type parameter, compares unequal to every
        /// literal and also gets EmptyArray.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations195(Type serviceType)
        {
            // A Single registration owned by itself. The interface it is looked up by is also the
            // only type it is exposed as.
            if (serviceType.FullName == "Mobile.Domain.Repositories.Account.IVisibleLinkedAccountRepository")
                return CreateRegistrations(typeof(VisibleLinkedAccountRepository), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IVisibleLinkedAccountRepository) });

            // The lookup key is the second exposed type, not the first. Asking for
            // ITradingModeChangedListener yields one ComponentScoped registration of
            // SymbolSizePropertiesProvider that is exposed as both ISymbolSizePropertiesProvider
            // and ITradingModeChangedListener. Every key in these buckets appears among the types
            // its registration exposes; keep that true when editing a line like this one.
            if (serviceType.FullName == "Mobile.ViewModels.Services.AssetClass.ITradingModeChangedListener")
                return CreateRegistrations(typeof(SymbolSizePropertiesProvider), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(ISymbolSizePropertiesProvider), typeof(ITradingModeChangedListener) });

            // A factory registered as Single with Owned.Self, exposed only under the interface it
            // is looked up by.
            if (serviceType.FullName == "Mobile.ViewModels.Controls.Protections.IModifyPositionTakeProfitViewModelFactory")
                return CreateRegistrations(typeof(ModifyPositionTakeProfitViewModelFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IModifyPositionTakeProfitViewModelFactory) });

            // The validator is ComponentScoped and paired with Owned.Owner. That pairing holds for
            // every ComponentScoped entry in these buckets.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.ISetEquityStopLossViewModelValidator")
                return CreateRegistrations(typeof(SetEquityStopLossViewModelValidator), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(ISetEquityStopLossViewModelValidator) });

            // With no match the method returns EmptyArray instead of throwing, so an unlisted name
            // reads as having no registrations here.
            return EmptyArray;
        }

        /// <summary>
        /// Answers for seven service names. Each name appears only once within the method, so the
        /// order of the checks does not change the result. A request costs at most seven string
        /// comparisons before the fall-through.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations196(Type serviceType)
        {
            // The key is ICIdLoginPersistenceService, but the registration exposes
            // CIdLoginPersistenceManager under ICIdLoginPersistenceManager as well. One Single
            // registration therefore stands behind both interfaces.
            if (serviceType.FullName == "Mobile.Domain.CId.Authentication.ICIdLoginPersistenceService")
                return CreateRegistrations(typeof(CIdLoginPersistenceManager), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ICIdLoginPersistenceManager), typeof(ICIdLoginPersistenceService) });

            if (serviceType.FullName == "Mobile.Domain.CId.Storage.ICidPreferredLanguageSaveService")
                return CreateRegistrations(typeof(CidPreferredLanguageSaveService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ICidPreferredLanguageSaveService) });

            // One of three view models in this method registered as ComponentScoped with
            // Owned.Owner. The services and factories around them are Single with Owned.Self.
            if (serviceType.FullName == "Mobile.ViewModels.Kyc.Sections.Final.IFinalSectionViewModel")
                return CreateRegistrations(typeof(FinalSectionViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IFinalSectionViewModel) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.IChartPendingOrderViewModel")
                return CreateRegistrations(typeof(ChartPendingOrderViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IChartPendingOrderViewModel) });

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange.IDailyChangeValueSourceViewModel")
                return CreateRegistrations(typeof(DailyChangeValueSourceViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IDailyChangeValueSourceViewModel) });

            // A formatting service registered as Single, exposed under its own interface only.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.History.IDealSizeFormatService")
                return CreateRegistrations(typeof(DealSizeFormatService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IDealSizeFormatService) });

            // The blotter filter factory is Single and exposed only as
            // IBlotterFilterUpdatingServiceFactory.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.Blotter.Filter.IBlotterFilterUpdatingServiceFactory")
                return CreateRegistrations(typeof(BlotterFilterUpdatingServiceFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IBlotterFilterUpdatingServiceFactory) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for seven service names: two domain or infrastructure services, two
        /// ComponentScoped view models and three Single chart or copy factories.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations197(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Domain.Trade.History.IClosingLightDealRangeCalculator")
                return CreateRegistrations(typeof(ClosingLightDealRangeCalculator), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IClosingLightDealRangeCalculator) });

            // The key is the extended interface IExtendedUserTimeOffsetPersistenceService. The
            // registration exposes UserTimeOffsetPersistenceService under the plain
            // IUserTimeOffsetPersistenceService too, so both interfaces appear in one Single
            // registration.
            if (serviceType.FullName == "Mobile.Infrastructure.Services.Time.IExtendedUserTimeOffsetPersistenceService")
                return CreateRegistrations(typeof(UserTimeOffsetPersistenceService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IExtendedUserTimeOffsetPersistenceService), typeof(IUserTimeOffsetPersistenceService) });

            // Exposes ReferralShareLinkViewModel both as IReferralShareLinkViewModel and as the
            // concrete class itself. Only the interface name is the lookup key in this method.
            if (serviceType.FullName == "Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab.IReferralShareLinkViewModel")
                return CreateRegistrations(typeof(ReferralShareLinkViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IReferralShareLinkViewModel), typeof(ReferralShareLinkViewModel) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.IDrawingViewModel")
                return CreateRegistrations(typeof(DrawingViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IDrawingViewModel) });

            // The Fibonacci timezones parameters factory and the placement strategy that follows
            // are both Single with Owned.Self. Bucket 204 lists the equidistant price channel pair
            // in the same way.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IFibonacciTimezonesParametersFactory")
                return CreateRegistrations(typeof(FibonacciTimezonesParametersFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IFibonacciTimezonesParametersFactory) });

            // The placement strategy is looked up by its own interface and exposed only as that
            // interface.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones.IFibonacciTimezonesPlacementStrategy")
                return CreateRegistrations(typeof(FibonacciTimezonesPlacementStrategy), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IFibonacciTimezonesPlacementStrategy) });

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.ICopyDealDetailsCardViewModelsFactory")
                return CreateRegistrations(typeof(CopyDealDetailsCardViewModelsFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ICopyDealDetailsCardViewModelsFactory) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for three service names. Each is a Single registration owned by itself and
        /// exposed under exactly the interface it is looked up by.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations198(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Repositories.Copy.StrategyProviders.IFavoriteStrategyProviderLoader")
                return CreateRegistrations(typeof(FavoriteStrategyProviderLoader), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IFavoriteStrategyProviderLoader) });

            if (serviceType.FullName == "Mobile.Infrastructure.Instrumentation.ICleanupFileCachesAfterInstallService")
                return CreateRegistrations(typeof(CleanupFileCachesAfterInstallService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ICleanupFileCachesAfterInstallService) });

            if (serviceType.FullName == "Mobile.ViewModels.Services.Navigation.IFundsManagementBackStackService")
                return CreateRegistrations(typeof(FundsManagementBackStackService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IFundsManagementBackStackService) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for five service names: four Single services or factories and one
        /// ComponentScoped view model keyed by its concrete class.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations199(Type serviceType)
        {
            // A Single registration exposed only as IExchangerAsyncManager. Bucket 204 lists
            // IDeferExchangerFactory from the same namespace.
            if (serviceType.FullName == "Mobile.Domain.Symbols.Exchangers.IExchangerAsyncManager")
                return CreateRegistrations(typeof(ExchangerAsyncManager), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IExchangerAsyncManager) });

            if (serviceType.FullName == "Mobile.Domain.Chart.IChartJsonCloneService")
                return CreateRegistrations(typeof(ChartJsonCloneService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IChartJsonCloneService) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionDetailsViewModelFactory")
                return CreateRegistrations(typeof(PendingOrderProtectionDetailsViewModelFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IPendingOrderProtectionDetailsViewModelFactory) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.ITriangleCoordinateParametersFactory")
                return CreateRegistrations(typeof(TriangleCoordinateParametersFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ITriangleCoordinateParametersFactory) });

            // Here the lookup key is the concrete class MainOrdersTabViewModel rather than an
            // interface. The registration exposes both IMainOrdersTabViewModel and
            // MainOrdersTabViewModel. A request by class name finds it in this method.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.MainOrdersTabViewModel")
                return CreateRegistrations(typeof(MainOrdersTabViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IMainOrdersTabViewModel), typeof(MainOrdersTabViewModel) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for six service names. Two of them are ComponentScoped, the tutorial state and
        /// the menu item view model; the other four are Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations200(Type serviceType)
        {
            // The tutorial state is ComponentScoped with Owned.Owner, exposed only under
            // IEnjoyTradingExperienceTutorialState.
            if (serviceType.FullName == "Mobile.Domain.Tutorial.StateMachine.TutorialStates.IEnjoyTradingExperienceTutorialState")
                return CreateRegistrations(typeof(EnjoyTradingExperienceTutorialState), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IEnjoyTradingExperienceTutorialState) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies.IDrawingMessageHandler")
                return CreateRegistrations(typeof(DrawingMessageHandler), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IDrawingMessageHandler) });

            // Keyed and exposed by the concrete validator class alone; no interface is listed. The
            // literal must match that class's full name.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.PendingOrderExpiryViewModelValidator")
                return CreateRegistrations(typeof(PendingOrderExpiryViewModelValidator), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(PendingOrderExpiryViewModelValidator) });

            if (serviceType.FullName == "Mobile.ViewModels.Apps.Menu.Items.NewAccount.INewLiveAccountMenuItemViewModel")
                return CreateRegistrations(typeof(NewLiveAccountMenuItemViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(INewLiveAccountMenuItemViewModel) });

            if (serviceType.FullName == "Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment.ISelectInvestmentAccountViewModelComparer")
                return CreateRegistrations(typeof(SelectInvestmentAccountViewModelComparer), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ISelectInvestmentAccountViewModelComparer) });

            // The drawer factory is Single and exposed only as ITrendBarDrawerFactory.
            if (serviceType.FullName == "Mobile.Views.TrendBars.ITrendBarDrawerFactory")
                return CreateRegistrations(typeof(TrendBarDrawerFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ITrendBarDrawerFactory) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for two service names. It holds the only PerDependency registration in buckets
        /// 195 to 204, and the only use of Owned.Yes.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations201(Type serviceType)
        {
            // A Single translator, owned by itself and exposed only under
            // IDocumentContentTranslator.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.IDocumentContentTranslator")
                return CreateRegistrations(typeof(DocumentContentTranslator), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IDocumentContentTranslator) });

            // One per dependency as its Export: each tab's toolbar disposes its own items.
            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems.IUnaggregatePositionsToolbarItemViewModel")
                return CreateRegistrations(typeof(UnaggregatePositionsToolbarItemViewModel), InstanceKind.PerDependency, Core.Container.Build.Owned.Yes, new Type[] { typeof(IUnaggregatePositionsToolbarItemViewModel) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for seven service names: four Single services and three ComponentScoped view
        /// models or value sources. A request costs at most seven string comparisons.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations202(Type serviceType)
        {
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Deals.IPositionDetailsTranslator")
                return CreateRegistrations(typeof(PositionDetailsTranslator), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IPositionDetailsTranslator) });

            if (serviceType.FullName == "Mobile.Domain.MaintenanceMode.IMaintenanceModeInfoService")
                return CreateRegistrations(typeof(MaintenanceModeInfoService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IMaintenanceModeInfoService) });

            // The repository is Single and exposed only as ITradingCentralTargetRepository.
            if (serviceType.FullName == "Mobile.Domain.Trading.Signals.TradingCentral.ITradingCentralTargetRepository")
                return CreateRegistrations(typeof(TradingCentralTargetRepository), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ITradingCentralTargetRepository) });

            if (serviceType.FullName == "Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories.IDeepLinkParserFactory")
                return CreateRegistrations(typeof(DeepLinkParserFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IDeepLinkParserFactory) });

            // A ComponentScoped test-tools view model with Owned.Owner, exposed only under
            // IDownloadChartItemViewModel.
            if (serviceType.FullName == "Mobile.ViewModels.TestTools.Charts.IDownloadChartItemViewModel")
                return CreateRegistrations(typeof(DownloadChartItemViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IDownloadChartItemViewModel) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.IPositionEntryPriceValidatableValueSource")
                return CreateRegistrations(typeof(PositionEntryPriceValidatableValueSource), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IPositionEntryPriceValidatableValueSource) });

            // The OAuth browser view model is ComponentScoped. Bucket 204 registers the related
            // IOAuthUrlProvider as Single.
            if (serviceType.FullName == "Mobile.ViewModels.Browser.Internal.IOAuthBrowserViewModel")
                return CreateRegistrations(typeof(OAuthBrowserViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IOAuthBrowserViewModel) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for five service names. Both schedulers are ComponentScoped with Owned.Owner, as
        /// is the bottom menu item view model; the two services between them are Single.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations203(Type serviceType)
        {
            // The position recalculation scheduler is ComponentScoped, exposed only under
            // IPositionRecalculationScheduler.
            if (serviceType.FullName == "Mobile.Infrastructure.Server.Repositories.Positions.Calculations.IPositionRecalculationScheduler")
                return CreateRegistrations(typeof(PositionRecalculationScheduler), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IPositionRecalculationScheduler) });

            if (serviceType.FullName == "Mobile.Infrastructure.Server.ChartSource.FrequencyLimit.IGetBarsHistoryPromiseRetryScheduler")
                return CreateRegistrations(typeof(GetBarsHistoryPromiseRetryScheduler), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IGetBarsHistoryPromiseRetryScheduler) });

            if (serviceType.FullName == "Mobile.ViewModels.Services.Copy.IAvailableFundsService")
                return CreateRegistrations(typeof(AvailableFundsService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IAvailableFundsService) });

            // The connection supervisor is a Single registration owned by itself, exposed only as
            // IConnectionSupervisor.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.IConnectionSupervisor")
                return CreateRegistrations(typeof(ConnectionSupervisor), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IConnectionSupervisor) });

            if (serviceType.FullName == "Mobile.ViewModels.Apps.BottomMenu.IBottomMenuAppItemViewModel")
                return CreateRegistrations(typeof(BottomMenuAppItemViewModel), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(IBottomMenuAppItemViewModel) });

            return EmptyArray;
        }

        /// <summary>
        /// Answers for fourteen service names, the most of any bucket here. An unmatched type
        /// therefore costs fourteen ordinal string comparisons before EmptyArray is returned.
        /// </summary>
        private static SingleThreadComponentRegistration[] GetRegistrations204(Type serviceType)
        {
            // The key lives outside the Mobile namespaces, under Core.Tools.Random. The literal
            // holds that full name exactly as given.
            if (serviceType.FullName == "Core.Tools.Random.IRandomTimeSpanService")
                return CreateRegistrations(typeof(RandomTimeSpanService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IRandomTimeSpanService) });

            if (serviceType.FullName == "Mobile.Domain.Symbols.Exchangers.IDeferExchangerFactory")
                return CreateRegistrations(typeof(DeferExchangerFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IDeferExchangerFactory) });

            if (serviceType.FullName == "Mobile.Connection.Maintenance.IMaintenanceErrorResponseEventSource")
                return CreateRegistrations(typeof(MaintenanceErrorResponseEventSource), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IMaintenanceErrorResponseEventSource) });

            if (serviceType.FullName == "Mobile.Infrastructure.Server.Translators.IClosePositionDetailsTranslator")
                return CreateRegistrations(typeof(ClosePositionDetailsTranslator), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IClosePositionDetailsTranslator) });

            if (serviceType.FullName == "Mobile.Domain.Symbols.ISubscribedSymbolStatesProvider")
                return CreateRegistrations(typeof(SubscribedSymbolStatesProvider), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ISubscribedSymbolStatesProvider) });

            if (serviceType.FullName == "Mobile.AlgoModel.Chart.IDataManagerChartSourceCommandFactory")
                return CreateRegistrations(typeof(DataManagerChartSourceCommandFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IDataManagerChartSourceCommandFactory) });

            if (serviceType.FullName == "Mobile.Domain.Tutorial.ITutorialUnexpectedStateService")
                return CreateRegistrations(typeof(TutorialUnexpectedStateService), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ITutorialUnexpectedStateService) });

            // Keyed and exposed by the concrete class MobileNetworkStateReconnectionSupervisor,
            // with no interface. It is registered as Single with Owned.Self.
            if (serviceType.FullName == "Mobile.Infrastructure.Connection.MobileNetworkStateReconnectionSupervisor")
                return CreateRegistrations(typeof(MobileNetworkStateReconnectionSupervisor), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(MobileNetworkStateReconnectionSupervisor) });

            if (serviceType.FullName == "Mobile.ViewModels.CId.WebView.IOAuthUrlProvider")
                return CreateRegistrations(typeof(OAuthUrlProvider), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IOAuthUrlProvider) });

            // One class, CrossBrokerCreateAccountPropertiesStorage, is exposed as both the demo
            // and the live storage interface. Only the demo interface name is the lookup key here.
            // The registration is ComponentScoped with Owned.Owner.
            if (serviceType.FullName == "Mobile.ViewModels.CreateAccount.Demo.ICrossBrokerCreateDemoAccountPropertiesStorage")
                return CreateRegistrations(typeof(CrossBrokerCreateAccountPropertiesStorage), InstanceKind.ComponentScoped, Core.Container.Build.Owned.Owner, new Type[] { typeof(ICrossBrokerCreateDemoAccountPropertiesStorage), typeof(ICrossBrokerCreateLiveAccountPropertiesStorage) });

            // The equidistant price channel parameters factory and the placement strategy below
            // are both Single. They mirror the Fibonacci timezones pair in bucket 197.
            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingSettings.IEquidistantPriceChannelParametersFactory")
                return CreateRegistrations(typeof(EquidistantPriceChannelParametersFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IEquidistantPriceChannelParametersFactory) });

            if (serviceType.FullName == "Mobile.ViewModels.Chart.Drawings.DrawingModels.EquidistantPriceChannel.IEquidistantPriceChannelPlacementStrategy")
                return CreateRegistrations(typeof(EquidistantPriceChannelPlacementStrategy), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IEquidistantPriceChannelPlacementStrategy) });

            if (serviceType.FullName == "Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss.ISymbolStopLossValidatorFactory")
                return CreateRegistrations(typeof(SymbolStopLossValidatorFactory), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(ISymbolStopLossValidatorFactory) });

            // The arrow renderer is Single and exposed only under IArrowRender.
            if (serviceType.FullName == "Mobile.Views.Drawings.ShapeRenderers.IArrowRender")
                return CreateRegistrations(typeof(ArrowRender), InstanceKind.Single, Core.Container.Build.Owned.Self, new Type[] { typeof(IArrowRender) });

            // Reached after all fourteen comparisons fail. As in every bucket, an unlisted name
            // gets EmptyArray instead of an exception.
            return EmptyArray;
        }
    }
}
