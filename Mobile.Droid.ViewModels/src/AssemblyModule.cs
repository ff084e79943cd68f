/*
 * Android view-model wiring for a dependency container: when the container infrastructure calls
 * RegisterServices, it maps Droid-specific implementations onto shared view-model, service,
 * command and toolbar interfaces. In each two-argument call, the first generic argument is the
 * implementation and the rest are the service types it can be resolved as. The calls split into
 * RegisterSingleInstance and RegisterInstancePerDependency, which chooses how long each object
 * lives. Nothing is resolved here, so each class's constructor dependencies must be registered by
 * this or another module before resolution.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Droid.ViewModels.AgreementConfirm;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.Droid.ViewModels.Apps.Copy;
using Mobile.Droid.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.Droid.ViewModels.Apps.TradeApp.Positions;
using Mobile.Droid.ViewModels.Apps.TradeApp.History;
using Mobile.Droid.ViewModels.Apps.TradeApp.Orders;
using Mobile.Droid.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.Droid.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.Droid.ViewModels.Apps.TradeApp.Transactions;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.ViewModels.Chart;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.Droid.ViewModels.Commands;
using Mobile.Droid.ViewModels.Kyc;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Main.BalanceLine;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Main.ScreenOrientation;
using Mobile.Droid.ViewModels.Menu;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.Droid.ViewModels.TestTools.Memory;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.Droid.ViewModels.TestTools.Performance.Loading;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.Droid.ViewModels.TestTools.UiTweakTools;
using Mobile.ViewModels.AgreementConfirm;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Controls.Drawer;
using Mobile.ViewModels.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;


namespace Mobile.Droid.ViewModels
{
    /// <summary>
    /// Implements IAssemblyModule so that the container setup can pick it up; its only work is the
    /// registration list in RegisterServices, and it holds no state.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        /// <summary>
        /// Each statement adds exactly one registration to the builder. Statements are grouped by
        /// feature: shared services, test tools, balance line, chat, tab toolbars, chart, menu and
        /// drawer.
        /// </summary>
        public void RegisterServices(IContainerBuilder builder)
        {
            // The Droid factory is exposed only through IViewModelFactory, so shared code that
            // creates view models gets the Android implementation without naming it.
            builder.RegisterSingleInstance<DroidViewModelFactory, IViewModelFactory>();
            
            builder.RegisterSingleInstance<DroidDuplicateWatchlistService, IDuplicateWatchlistService>();
            builder.RegisterSingleInstance<ThreadZoneAwareViewModelDisposeService, IThreadZoneAwareViewModelDisposeService>();

            // Per-dependency registration, so each consumer that resolves
            // INavigationProgressViewModel gets its own object.
            builder.RegisterInstancePerDependency<NavigationProgressViewModel, INavigationProgressViewModel>();
            
            // Three generic arguments: one implementation is exposed under the shared picker
            // interface and a Droid-specific one, so shared and Android code resolve the same
            // class through different types.
            builder.RegisterInstancePerDependency<DroidCustomColorPickerPageViewModel, ICustomColorPickerPageViewModel, IDroidCustomColorPickerPageViewModel>();
            builder.RegisterInstancePerDependency<DroidStandardColorPickerPageViewModel, IStandardColorPickerPageViewModel, IDroidStandardColorPickerPageViewModel>();

            // Registered under its own concrete type and no interface, so consumers must request
            // ReproduceIssuesViewModel itself; UiTweakToolsViewModel below follows the same shape.
            builder.RegisterInstancePerDependency<ReproduceIssuesViewModel, ReproduceIssuesViewModel>();
            builder.RegisterInstancePerDependency<UiTweakToolsViewModel, UiTweakToolsViewModel>();

            builder.RegisterInstancePerDependency<DeviceCloudNotificationsSettingsViewModel, IDeviceCloudNotificationsSettingsViewModel>();
            // The settings provider is a single instance, while the settings view model above is
            // per dependency, so many view model objects can share one provider.
            builder.RegisterSingleInstance<DeviceNotificationsSettingsProvider, IDeviceNotificationsSettingsProvider>();
            builder.RegisterSingleInstance<NavigationCommandFactory, INavigationCommandFactory>();
            builder.RegisterSingleInstance<ProfileRejectedDialogService, IProfileRejectedDialogService>();
            
            builder.RegisterSingleInstance<DroidBackStackItemFactory, IBackStackItemFactory>();
            
            builder.RegisterInstancePerDependency<DroidAlertsSettingsTabViewModel, IAlertsSettingsTabViewModel>();
            
            builder.RegisterInstancePerDependency<ShowFavoriteChartFramePeriodsDialogFragmentViewModel, IShowFavoriteChartFramePeriodsDialogFragmentViewModel>();
            
            builder.RegisterInstancePerDependency<ShowFavoriteChartFramesDialogCommand, IShowFavoriteChartFramesDialogCommand>();
            
            // Single-type-argument form followed by AsSelf: this dialog view model can be resolved
            // only by its concrete class.
            builder.RegisterInstancePerDependency<SortStrategyProvidersDialogFragmentViewModel>()
                .AsSelf();

            builder.RegisterInstancePerDependency<EmailStatementSettingViewModel, IEmailStatementSettingViewModel>();
            
            builder.RegisterInstancePerDependency<ShowSortStrategyProvidersDialogCommand, IShowSortStrategyProvidersDialogCommand>();
            
            // Interface plus AsSelf, so callers can request either
            // IDuplicatePopularMarketWatchlistDialogFragmentViewModel or the concrete class.
            builder.RegisterInstancePerDependency<DuplicatePopularMarketWatchlistDialogFragmentViewModel, IDuplicatePopularMarketWatchlistDialogFragmentViewModel>()
                .AsSelf();
            
            builder.RegisterInstancePerDependency<DroidEulaViewModel, IEulaViewModel>().AsSelf();
            
            // Main page view model and the two navigation event sources below are single
            // instances, so every consumer of these interfaces is handed the same object.
            builder.RegisterSingleInstance<DroidMainPageViewModel, IDroidMainPageViewModel>();
            builder.RegisterSingleInstance<MainThreadNavigationEventSource, IMainThreadNavigationEventSource>();
            builder.RegisterSingleInstance<UIThreadNavigationEvents, IUIThreadNavigationEvents>();
            
            // Test-tool monitors and their view models are all per dependency; QueueSizeMonitor,
            // LoadingMonitor and UIThreadSamplingMonitor are too, so under that lifetime a view
            // model does not share its monitor with other view models.
            builder.RegisterInstancePerDependency<PerformanceMonitorViewModel, IPerformanceMonitorViewModel>();
            builder.RegisterInstancePerDependency<MemoryMonitorViewModel, IMemoryMonitorViewModel>();
            builder.RegisterInstancePerDependency<DispatcherMonitorViewModel, IDispatcherMonitorViewModel>();
            builder.RegisterInstancePerDependency<QueueSizeViewModel, IQueueSizeViewModel>();
            builder.RegisterInstancePerDependency<QueueSizeMonitor, IQueueSizeMonitor>();
            builder.RegisterInstancePerDependency<LoadingMonitor, ILoadingMonitor>();
            builder.RegisterInstancePerDependency<LoadingViewModel, ILoadingViewModel>();
            builder.RegisterInstancePerDependency<UIThreadSamplingMonitor, IUIThreadSamplingMonitor>();
            builder.RegisterInstancePerDependency<SamplingViewModel, ISamplingViewModel>();

            // Same mapping as the two-type-argument form, written as a single-type registration
            // followed by As to name the service interface.
            builder.RegisterSingleInstance<DroidBalanceLineVisibleOnCurrentScreenService>()
                .As<IBalanceLineVisibleOnCurrentScreenService>();
            // The balance line view model is per dependency, while the visibility service above
            // and the keyboard-based value source below are single instances shared across those
            // view models.
            builder.RegisterInstancePerDependency<DroidBalanceLineViewModel, IBalanceLineViewModel>();
            builder.RegisterSingleInstance<ApplicationThreeComponentVersionService, IApplicationThreeComponentVersionService>();
            builder.RegisterSingleInstance<DefaultTabletPanelsStateService, ITabletPanelsStateService>();
            builder.RegisterSingleInstance<DroidKeyboardBasedHideBalanceLineValueSource, IKeyboardBasedHideBalanceLineValueSource>();

            // The chat attachment command and its picker view model are both per dependency; the
            // picker is also reachable by concrete class through AsSelf.
            builder.RegisterInstancePerDependency<DroidChatShowAttachmentSourcePickerCommand, IChatShowAttachmentSourcePickerCommand>();
            builder.RegisterInstancePerDependency<DroidChatAttachmentSourcePickerViewModel, IDroidChatAttachmentSourcePickerViewModel>()
                .AsSelf();

            builder.RegisterInstancePerDependency<DroidShowAccountRejectedConfirmationBehavior, IShowAccountRejectedConfirmationBehavior>();

            // Main and symbol variants of each trade tab have separate provider interfaces, so
            // each tab variant resolves its own toolbar items provider and never the other
            // variant's.
            builder.RegisterInstancePerDependency<SymbolPositionsTabViewModelToolbarItemsProvider, ISymbolPositionsTabViewModelToolbarItemsProvider>();
            builder.RegisterInstancePerDependency<MainPositionsTabViewModelToolbarItemsProvider, IMainPositionsTabViewModelToolbarItemsProvider>();
            
            builder.RegisterInstancePerDependency<BonusesTabViewModelToolbarItemsProvider, IBonusesTabViewModelToolbarItemsProvider>();
            
            builder.RegisterInstancePerDependency<TransactionsTabViewModelToolbarItemsProvider, ITransactionsTabViewModelToolbarItemsProvider>();
            
            builder.RegisterInstancePerDependency<WatchlistTabViewModelToolbarItemsProvider, IWatchlistTabViewModelToolbarItemsProvider>();
            
            builder.RegisterInstancePerDependency<MainOrdersTabViewModelToolbarItemsProvider, IMainOrdersTabViewModelToolbarItemsProvider>();
            builder.RegisterInstancePerDependency<SymbolOrdersTabViewModelToolbarItemsProvider, ISymbolOrdersTabViewModelToolbarItemsProvider>();
            
            builder.RegisterInstancePerDependency<MainHistoryTabViewModelToolbarItemsProvider, IMainHistoryTabViewModelToolbarItemsProvider>();
            builder.RegisterInstancePerDependency<SymbolHistoryTabViewModelToolbarItemsProvider, ISymbolHistoryTabViewModelToolbarItemsProvider>();

            // The item view model factory is a single instance, while the dialog view model
            // registered earlier is per dependency.
            builder.RegisterSingleInstance<ShowFavoriteChartFramePeriodsDialogFragmentItemViewModelFactory, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModelFactory>();
            
            builder.RegisterInstancePerDependency<SymbolOverviewTabViewModelToolbarItemsProvider, ISymbolOverviewTabViewModelToolbarItemsProvider>();
            
            builder.RegisterInstancePerDependency<MainPriceAlertsTabViewModelToolbarItemsProvider, IMainPriceAlertsTabViewModelToolbarItemsProvider>();
            builder.RegisterInstancePerDependency<SymbolPriceAlertsTabViewModelToolbarItemsProvider, ISymbolPriceAlertsTabViewModelToolbarItemsProvider>();

            // The chart tutorial service is shared, and the tutorial dialog view model below is
            // per dependency and resolved by concrete type only.
            builder.RegisterSingleInstance<DroidShowChartTutorialService, IShowChartTutorialService>();
            builder.RegisterInstancePerDependency<ChartTutorialDialogFragmentViewModel, ChartTutorialDialogFragmentViewModel>();
            
            // Single instance, so every resolver of IActiveTabViewModelRegistry is handed the same
            // registry object.
            builder.RegisterSingleInstance<DroidActiveTabViewModelRegistry, IActiveTabViewModelRegistry>();
            
            builder.RegisterInstancePerDependency<DroidMenuViewModel, IMenuViewModel>();
            
            // The alert view model factory is shared, unlike the per-dependency alerts settings
            // tab view model registered above.
            builder.RegisterSingleInstance<PushAndEmailAlertViewModelFactory, IPushAndEmailAlertViewModelFactory>();

            // The drawer and screen orientation view models are per dependency, so each request
            // yields a new instance.
            builder.RegisterInstancePerDependency<DrawerViewModel, IDrawerViewModel>();

            builder.RegisterInstancePerDependency<ScreenOrientationViewModel, IScreenOrientationViewModel>();
        }
    }
}
