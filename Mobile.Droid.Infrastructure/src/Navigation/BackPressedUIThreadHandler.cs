/*
 * Handles a back press on the UI thread by trying responses in a fixed order and stopping at the
 * first that applies. The order is: close an open main menu, step back in the current tab's web
 * view, step back in the top fragment's web view, let the top fragment's own back handler act, or
 * close the top fragment. Presses reach HandleBackPress only through a busy-operation wrapper. The
 * navigation service is resolved lazily on first use.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class BackPressedUIThreadHandler : IBackPressedUIThreadHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackPressedUIThreadHandler));

        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        /// <summary>
        /// OnBackPressed starts handling only through this wrapper around HandleBackPress, passing
        /// the hardware flag as the parameter.
        /// </summary>
        private readonly IBusyAsyncOperationWithParameter<bool> _handleBackPressBusy;
        private readonly Lazy<INavigationService> _lazyNavigationService;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITopFragmentUIThreadService _topFragmentUIThreadService;
        private readonly IUIThreadTopViewModelService _uiThreadTopViewModelService;

        public BackPressedUIThreadHandler(
            ITopFragmentUIThreadService topFragmentUIThreadService,
            IMainThreadDispatcher mainThreadDispatcher,
            IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory,
            IUIThreadTopViewModelService uiThreadTopViewModelService,
            IMainMenuVisibilityService mainMenuVisibilityService,
            Lazy<INavigationService> lazyNavigationService,
            IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _topFragmentUIThreadService = topFragmentUIThreadService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadTopViewModelService = uiThreadTopViewModelService;
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _lazyNavigationService = lazyNavigationService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _handleBackPressBusy =
                busyAsyncOperationWithParameterFactory.Create<bool>(
                    HandleBackPress);
        }

        /// <summary>
        /// The UI thread is asserted first. As async void, this returns to the caller before
        /// handling finishes.
        /// </summary>
        public async void OnBackPressed(bool hardwareBackPressed)
        {
            ThreadAssert.IsUI();
            await _handleBackPressBusy.TryStartAsync(hardwareBackPressed);
        }

        private async Task HandleBackPress(bool hardwareBackPressed)
        {
            _logger.Info("Back pressed");

            // Closing an open menu takes priority over every other back action.
            if (CloseMenuIfOpened())
                return;

            // The current tab's web view is checked before the top fragment. The property pattern
            // matches only a non-null container whose CanGoBack is true.
            if (_uiThreadTopViewModelService.UIThreadCurrentTabViewModel is IWebViewContainer { CanGoBack: true } tabViewModel)
            {
                _logger.Info("Navigating browser back");
                tabViewModel.GoBackViewInteraction.Request();
                return;
            }
            
            // This is null when no fragment is on top. The null fails every pattern below and
            // reaches CloseTopFragmentViewModel, which only logs it.
            var topFragmentVm = _topFragmentUIThreadService.TopFragment?.DataContext;
            if (topFragmentVm is IWebViewContainer { CanGoBack: true } webViewContainer)
            {
                _logger.Info("Navigating browser back");
                webViewContainer.GoBackViewInteraction.Request();
                return;
            }
            
            // A fragment with its own back handling uses it only when
            // IsNeedCustomBackPressForRootApps returns true; otherwise it is closed. Both branches
            // run through the main-thread dispatcher and are awaited.
            if (topFragmentVm is IDroidSpecificCustomBackPressedHandlerViewModel handler)
            {
                await _mainThreadDispatcher.ExecuteAsync(
                    () =>
                    {
                        if (IsNeedCustomBackPressForRootApps(handler))
                        {
                            handler.HandleBackPressed();
                        }
                        else
                        {
                            _logger.Info($"Closing top fragment {topFragmentVm.GetType().Name}");
                            // The cast throws InvalidCastException if the view model does not
                            // implement INavigatableViewModel.
                            _lazyNavigationService.Value.TryDisposeAndClose((INavigatableViewModel)topFragmentVm);
                        }
                    },
                    cancellationToken: PublicCancellationToken.None);
                return;
            }
            await CloseTopFragmentViewModel(topFragmentVm);
        }

        private bool IsNeedCustomBackPressForRootApps(IDroidSpecificCustomBackPressedHandlerViewModel handler)
        {
            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled)
                return true;

            // With the bottom menu disabled, custom handling applies to the trade app and to any
            // handler that is not an app view model. Example: an IAppViewModel that is not an
            // ITradeAppViewModel returns false and is closed instead.
            return handler is ITradeAppViewModel || !(handler is IAppViewModel);
        }

        private bool CloseMenuIfOpened()
        {
            if (_mainMenuVisibilityService.IsOpened)
            {
                _mainMenuVisibilityService.IsOpened = false;
                _logger.Info("Close menu");

                return true;
            }

            return false;
        }

        /// <summary>
        /// A null view model is only logged. Otherwise the fragment is closed on the main thread,
        /// with the same cast requirement as above.
        /// </summary>
        private async Task CloseTopFragmentViewModel(object? topFragmentViewModel)
        {
            if (topFragmentViewModel == null)
                _logger.Info("topFragmentViewModel is null");
            else
            {
                _logger.Info($"Closing top fragment {topFragmentViewModel.GetType().Name}");
                await _mainThreadDispatcher.ExecuteAsync(
                    () =>
                    {
                        _lazyNavigationService.Value.TryDisposeAndClose((INavigatableViewModel)topFragmentViewModel);
                    },
                    cancellationToken: PublicCancellationToken.None);
            }
        }
    }
}
