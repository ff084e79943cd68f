/*
 * Android main page view model that adds Android-only children (navigation progress, action bar,
 * drawer, screen orientation and, for test tools, performance and memory monitors) on top of the
 * shared main page base. The constructor only stores factories and starts an asynchronous
 * initialisation. The children are created after the main application initialized signal
 * completes, so until then every child property is null. Each child is assigned through
 * SetProperty, which lets bound views see it appear. Dispose disposes whichever children exist,
 * then the base.
 */
using System;
using Core.Container;
using Core.Tools.Application.Configuration;
using Core.Tools.Cancellation;
using Mobile.Domain.Application;
using Mobile.Domain.Extensions;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.Droid.ViewModels.Main.ScreenOrientation;
using Mobile.Droid.ViewModels.TestTools.Performance;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Controls.Drawer;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.Tutorial;

namespace Mobile.Droid.ViewModels.Main
{
    public sealed class DroidMainPageViewModel : MainPageViewModelBase, IDroidMainPageViewModel
    {
        /// <summary>
        /// The factories are kept until initialisation, because the children are built after the
        /// application initialized signal, not in the constructor.
        /// </summary>
        private readonly IFactory<IActionBarViewModel> _actionBarViewModelFactory;
        private readonly IFactory<IDrawerViewModel> _drawerViewModelFactory;
        private readonly IFactory<IMemoryMonitorViewModel> _memoryMonitorViewModelFactory;
        private readonly IFactory<INavigationProgressViewModel> _navigationProgressViewModelFactory;
        private readonly IFactory<IPerformanceMonitorViewModel> _performanceMonitorViewModelFactory;
        private readonly IFactory<IScreenOrientationViewModel> _screenOrientationViewModelFactory;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;

        /// <summary>
        /// These backing fields stay null until InitializeAsync reaches its creation step. The two
        /// monitor fields stay null unless test tools are shown.
        /// </summary>
        private IActionBarViewModel _actionBarViewModel;
        private IDrawerViewModel _drawerViewModel;
        private IMemoryMonitorViewModel _memoryMonitorViewModel;
        private INavigationProgressViewModel _navigationProgressViewModel;
        private IPerformanceMonitorViewModel _performanceMonitorViewModel;
        private IScreenOrientationViewModel _screenOrientationViewModel;

        /// <summary>
        /// The private setters go through SetProperty, so a view bound before initialisation gets a
        /// change notification when the child is created.
        /// </summary>
        public INavigationProgressViewModel NavigationProgressViewModel
        {
            get => _navigationProgressViewModel;
            private set => SetProperty(ref _navigationProgressViewModel, value);
        }

        public IActionBarViewModel ActionBarViewModel
        {
            get => _actionBarViewModel;
            private set => SetProperty(ref _actionBarViewModel, value);
        }

        public IPerformanceMonitorViewModel PerformanceMonitorViewModel
        {
            get => _performanceMonitorViewModel;
            private set => SetProperty(ref _performanceMonitorViewModel, value);
        }

        public IMemoryMonitorViewModel MemoryMonitorViewModel
        {
            get => _memoryMonitorViewModel;
            private set => SetProperty(ref _memoryMonitorViewModel, value);
        }

        public IDrawerViewModel DrawerViewModel
        {
            get => _drawerViewModel;
            private set => SetProperty(ref _drawerViewModel, value);
        }
        
        public IScreenOrientationViewModel ScreenOrientationViewModel
        {
            get => _screenOrientationViewModel;
            private set => SetProperty(ref _screenOrientationViewModel, value);
        }

        public DroidMainPageViewModel(
            IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
            IFactory<IMenuViewModel> menuViewModelFactory,
            IFactory<INotificationPanelViewModel> notificationPaneViewModelFactory,
            IFactory<IBalanceLineViewModel> balanceLineViewModelFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IFactory<IFullScreenProgressViewModel> fullScreenProgressViewModelFactory,
            IFactory<IActionBarViewModel> actionBarViewModelFactory,
            IFactory<IActionButtonViewModel> floatingButtonViewModelFactory,
            IFactory<IBottomMenuViewModel> tabsViewModelFactory,
            IFactory<INavigationProgressViewModel> navigationProgressViewModelFactory,
            IFactory<IPerformanceMonitorViewModel> performanceMonitorViewModelFactory,
            IFactory<IMemoryMonitorViewModel> memoryMonitorViewModelFactory,
            IFactory<IDrawerViewModel> drawerViewModelFactory,
            IFactory<IScreenOrientationViewModel> screenOrientationViewModelFactory,
            ITutorialViewModelFactory tutorialViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IShowDevelopmentFeatures showDevelopmentFeatures)
            : base(
                mainApplicationInitializedSignalService,
                menuViewModelFactory,
                notificationPaneViewModelFactory,
                balanceLineViewModelFactory,
                fluidOnBoardingRibbonViewModelFactory,
                fullScreenProgressViewModelFactory,
                tabsViewModelFactory,
                tutorialViewModelFactory,
                privateCancellationTokenFactory,
                floatingButtonViewModelFactory)
        {
            _actionBarViewModelFactory = actionBarViewModelFactory;
            _navigationProgressViewModelFactory = navigationProgressViewModelFactory;
            _performanceMonitorViewModelFactory = performanceMonitorViewModelFactory;
            _memoryMonitorViewModelFactory = memoryMonitorViewModelFactory;
            _drawerViewModelFactory = drawerViewModelFactory;
            _screenOrientationViewModelFactory = screenOrientationViewModelFactory;
            _showDevelopmentFeatures = showDevelopmentFeatures;

            // Not awaited: the constructor returns at once and the child properties are filled in
            // later.
            InitializeAsync();
        }

        /// <summary>
        /// Declared async void, so no caller observes its outcome. Only OperationCanceledException
        /// from the wait is handled, and it returns without creating any child.
        /// </summary>
        private async void InitializeAsync()
        {
            try
            {
                // Waits for the initialized signal under the page's cancellation token. If the
                // wait ends with OperationCanceledException, the catch below returns and every
                // child stays null.
                await MainApplicationInitializedSignalService.Initialized.ContinueInBackgroundWhenCancelled(CancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                // cancelled
                return;
            }

            // All four always-present children are created together once the signal arrives, each
            // raising its own property change in this order.
            NavigationProgressViewModel = _navigationProgressViewModelFactory.Create();
            ActionBarViewModel = _actionBarViewModelFactory.Create();
            DrawerViewModel = _drawerViewModelFactory.Create();
            ScreenOrientationViewModel = _screenOrientationViewModelFactory.Create();

            // The performance and memory monitors exist only when development test tools are
            // shown. Otherwise their properties stay null for the life of the page.
            if (_showDevelopmentFeatures.ShowTestTools)
            {
                PerformanceMonitorViewModel = _performanceMonitorViewModelFactory.Create();
                MemoryMonitorViewModel = _memoryMonitorViewModelFactory.Create();
            }
        }

        /// <summary>
        /// The null-conditional calls cover a Dispose that runs before initialisation has finished
        /// or after it was cancelled, when some or all children were never created.
        /// </summary>
        public override void Dispose()
        {
            NavigationProgressViewModel?.Dispose();
            ActionBarViewModel?.Dispose();
            PerformanceMonitorViewModel?.Dispose();
            MemoryMonitorViewModel?.Dispose();
            DrawerViewModel?.Dispose();
            ScreenOrientationViewModel?.Dispose();
            
            base.Dispose();
        }
    }
}
