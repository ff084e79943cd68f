/*
 * Runs sign-in through a web view. It feeds the OAuth start URL to the view and watches each URL
 * the view reports back; a URL containing the configured finish substring has a token extracted,
 * which starts a login. The login runs as a singular async operation guarded by a main-thread
 * timer, and a timer tick cancels the operation, drops the loader and shows an error dialog. A
 * token already in the token storage at construction starts a login at once. On success the
 * memento is marked as logged in, UTM parameters are cleared and the base result handling runs;
 * failures lead to dialogs that either close the app or offer another login.
 */
using Core.Binding.Core;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using JetBrains.Annotations;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Invite;
using Mobile.Domain.MaintenanceMode;
using Mobile.Domain.Network;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.ErrorScreens;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Advertising;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Mobile.ViewModels.Validation;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.CId.WebView
{
    [Export(InstanceKind.ViewModel)]
    public sealed class OAuthWebViewSignInViewModel : AuthenticationViewModelBase,
        IPageViewModelWithoutBackStack
    {
        /// <summary>
        /// Tokens of this length or longer are rejected before login: a 1024-character token goes
        /// to the error dialog, while 1023 characters proceed.
        /// </summary>
        private const int MaxTokenLength = 1024;
        [NotNull] private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OAuthWebViewSignInViewModel));
        [NotNull] private readonly IBuildConfiguration _buildConfiguration;
        [NotNull] private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        /// <summary>
        /// Lazy, so the main connection manager is resolved only when a login actually starts.
        /// </summary>
        [NotNull] private readonly Lazy<ICIdMainConnectionManager> _cIdMainConnectionManager;
        /// <summary>
        /// Holds the URL the view reports; its change callback is where finish-URL detection
        /// happens.
        /// </summary>
        [NotNull] private readonly IMobileThreadSafeField<string> _currentWebViewUrlField;
        [NotNull] private readonly ICIdOAuthErrorChecker _errorChecker;
        [NotNull] private readonly IOAuthErrorDialogService _errorDialogService;
        /// <summary>
        /// Wraps TryLoginAsync: Start passes the token as the argument, and the timeout tick calls
        /// Cancel.
        /// </summary>
        [NotNull] private readonly ISingularAsyncOperation _loginOperation;
        /// <summary>
        /// Started at the beginning of each login attempt and stopped in OnLoggedIn; if it ticks
        /// first, the attempt counts as timed out.
        /// </summary>
        [NotNull] private readonly IPowerConsumingMainThreadTimer _loginRequestTimer;
        [NotNull] private readonly INetworkStateProvider _networkStateProvider;
        [NotNull] private readonly IOAuthUrlProvider _oAuthUrlProvider;
        [NotNull] private readonly ISendTroubleshootingOnSpecificDeviceRotationsService
            _sendTroubleshootingOnSpecificDeviceRotationsService;

        [NotNull] private readonly IOAuthTokenExtractor _tokenExtractor;
        /// <summary>
        /// Holds the URL the view is told to load, set from the OAuth URL provider.
        /// </summary>
        [NotNull] private readonly IMobileThreadSafeField<string> _urlToSetToWebViewField;
        [NotNull] private readonly IUtmParametersStorage _utmParametersStorage;
        [NotNull] private readonly IWebViewErrorScreenService _webViewErrorScreenService;
        /// <summary>
        /// Loader handle for login attempts: ??= keeps a single loader across repeated attempts,
        /// and the timeout disposes and nulls it so the next attempt shows a new one.
        /// </summary>
        [CanBeNull] private IProgressItem _busyIndicatorSubscription;

        public OAuthWebViewSignInViewModel(
            [NotNull] IMainThreadDispatcher mainThreadDispatcher,
            [NotNull] IBuildConfiguration buildConfiguration,
            [NotNull] IFullScreenProgressService fullScreenProgressService,
            [NotNull] IStartupBackStackConfigurationFactory startupBackStackConfigurationFactory,
            [NotNull] IDialogService dialogService,
            [NotNull] IFactory<ITroubleshootingClickCommand>
                troubleshootingClickCommandFactory,
            [NotNull] INavigationService navigationService,
            [NotNull] IMaintenanceModeInfoService maintenanceModeInfoService,
            [NotNull] IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            [NotNull] IStartupLinkProvider startupLinkProvider,
            [NotNull] IOAuthTokenExtractor tokenExtractor,
            [NotNull] IPowerConsumingMainThreadTimerFactory timerFactory,
            [NotNull] ISingularAsyncOperationFactory singularAsyncOperationFactory,
            [NotNull] IOAuthUrlProvider oAuthUrlProvider,
            [NotNull] Lazy<ICIdMainConnectionManager> cIdMainConnectionManager,
            [NotNull] ICIdOAuthErrorChecker errorChecker,
            [NotNull] ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
            [NotNull] IOAuthErrorDialogService errorDialogService,
            [NotNull] IFactory<ISendTroubleshootingOnSpecificDeviceRotationsService>
                detectMultipleDevicePanicRotationsBehaviourFactory,
            [NotNull] IValidationAdapterFactory validationAdapterFactory,
            [NotNull] IUtmParametersStorage utmParametersStorage,
            [NotNull] IOAuthTokenStorage oAuthTokenStorage,
            [NotNull] IShowPartnerTabOnAttributionStatusProvider showPartnerTabOnAttributionStatusProvider,
            [NotNull] INetworkStateProvider networkStateProvider,
            [NotNull] IFactory<IViewInteraction> viewInteractionFactory,
            [NotNull] IWebViewErrorScreenService webViewErrorScreenService) : base(
            EmptyValidator.Instance,
            fullScreenProgressService,
            dialogService,
            troubleshootingClickCommandFactory,
            navigationService,
            maintenanceModeInfoService,
            selectLanguageControlViewModelFactory,
            startupBackStackConfigurationFactory,
            startupLinkProvider,
            validationAdapterFactory,
            buildConfiguration,
            showPartnerTabOnAttributionStatusProvider)
        {
            _buildConfiguration = buildConfiguration;
            _tokenExtractor = tokenExtractor;
            _oAuthUrlProvider = oAuthUrlProvider;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _errorChecker = errorChecker;
            _errorDialogService = errorDialogService;
            _utmParametersStorage = utmParametersStorage;
            _networkStateProvider = networkStateProvider;
            _webViewErrorScreenService = webViewErrorScreenService;
            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _urlToSetToWebViewField = MobileThreadSafeFields.CreateMutable(this, string.Empty);
            // Both URLs start empty; only the reported URL has a callback.
            _currentWebViewUrlField = MobileThreadSafeFields.CreateMutable(this, string.Empty, OnCurrentWebViewUrlChanged);

            // The timeout length comes from build configuration in seconds; the timer is only
            // created here and is started in TryLoginAsync.
            _loginRequestTimer = timerFactory.Create(
                OnLoginTimeoutTimerTick,
                TimeSpan.FromSeconds(_buildConfiguration.BrokerOAuthTimeoutInSeconds));

            _loginOperation = singularAsyncOperationFactory.Create(
                $"{nameof(OAuthWebViewSignInViewModel)} {nameof(_loginOperation)}",
                TryLoginAsync);

            // An empty or missing finish substring is treated as a configuration failure, and an
            // error dialog that closes the app is shown.
            string signinFinishUrlString = _buildConfiguration.OAuthSignInFinishUrlSubstring;
            if (!signinFinishUrlString.HasChars())
            {
                _logger.Info($"finishUrl={signinFinishUrlString}");
                _errorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.CloseApp);
            }

            // Subscribing and then calling once covers both a URL that is already ready and one
            // that becomes ready later; SetCurrentUrl does nothing while the provider is not
            // ready.
            _oAuthUrlProvider.UrlChanged += SetCurrentUrl;
            SetCurrentUrl();

            _sendTroubleshootingOnSpecificDeviceRotationsService = detectMultipleDevicePanicRotationsBehaviourFactory.Create();

            // A token stored earlier starts login straight away and is then cleared from storage.
            if (oAuthTokenStorage.Token.HasChars())
            {
                _loginOperation.Start(oAuthTokenStorage.Token, null);
                oAuthTokenStorage.Clear();
            }

            RefreshUrlInteraction = viewInteractionFactory.Create();
            ShowErrorScreenCommand = new AsyncMobileRelayCommand(ShowErrorScreen);
        }
        
        public string UrlToSetToWebView
        {
            get => _urlToSetToWebViewField.Get();
            private set => _urlToSetToWebViewField.Set(value, nameof(UrlToSetToWebView));
        }
        
        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrlField.Get();
            [UsedImplicitly] set => _currentWebViewUrlField.Set(value, nameof(CurrentWebViewUrl));
        }
        
        public IMobileCommand ShowErrorScreenCommand { get; }

        public IViewInteraction RefreshUrlInteraction { get; }

        public override string AnalyticScreenId => "OAuthLogin";

        /// <summary>
        /// Picks the error screen by network state; a true result from either screen asks the view
        /// to reload through RefreshUrlInteraction.
        /// </summary>
        private async Task ShowErrorScreen()
        {
            bool result;
            if (_networkStateProvider.NetworkState == NetworkState.Disconnected)
            {
                result = await _webViewErrorScreenService.ShowInternetDisconnectedErrorScreen(string.Empty);
            }
            else
            {
                result = await _webViewErrorScreenService.ShowBrokerSiteIsNotAvailableErrorScreen(string.Empty);
            }

            if (result)
            {
                RefreshUrlInteraction.Request();
            }
        }

        private void SetCurrentUrl()
        {
            if (!_oAuthUrlProvider.IsReady)
            {
                return;
            }

            string initialUrl = _oAuthUrlProvider.Url;
            _logger.Info($"{nameof(initialUrl)}={initialUrl}");

            // A ready provider with an empty URL leaves the web view with nothing to load, so the
            // app-closing dialog is shown instead.
            if (initialUrl.HasChars())
            {
                UrlToSetToWebView = initialUrl;
                return;
            }

            _errorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.CloseApp);
        }

        /// <summary>
        /// Order: start the timeout, show the loader, then log in with the token. Success goes to
        /// OnLoggedIn. A version mismatch returns with no dialog here, broker-not-found shows the
        /// app-closing dialog, and any other failure offers another login.
        /// </summary>
        private async Task TryLoginAsync([NotNull] object tokenArg, IPublicCancellationToken cancellationToken)
        {
            try
            {
                _loginRequestTimer.Start();
                _busyIndicatorSubscription ??= FullScreenProgressService.DisplayLoader();

                // tokenArg is the value handed to _loginOperation.Start; both calls in this class
                // pass a token string.
                string token = (string)tokenArg.NotNull();
                var result = await _cIdMainConnectionManager.Value.LoginWithOAuthTokenAsync(token, cancellationToken);
                if (result.Succeed)
                {
                    OnLoggedIn(result);
                    return;
                }

                if (_errorChecker.IsVersionMismatch(result.Error))
                {
                    return;
                }

                if (_errorChecker.IsBrokerNotFound(result.Error))
                {
                    await _errorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.CloseApp);
                    return;
                }

                await _errorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.OkLoginAgain);
            }
            catch (OperationCanceledException)
            {
                // Cancellation, for example from the timeout tick, ends the attempt with only a
                // log line.
                _logger.Info("Canceled.");
            }
        }

        /// <summary>
        /// async void because it is a timer callback. The loader is released and the operation
        /// cancelled before the dialog is awaited, so the user is not left behind a spinner.
        /// </summary>
        private async void OnLoginTimeoutTimerTick()
        {
            _logger.Warn("Login timeout.");
            _busyIndicatorSubscription?.Dispose();
            _busyIndicatorSubscription = null;
            _loginOperation.Cancel();

            await _errorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.OkLoginAgain);
        }

        /// <summary>
        /// Runs for every URL the view reports: a redirect without the finish substring is only
        /// logged, while the finish URL leads either to a login or to an error dialog.
        /// </summary>
        private async void OnCurrentWebViewUrlChanged(string url)
        {
            string signinFinishUrlString = _buildConfiguration.OAuthSignInFinishUrlSubstring;
            if (signinFinishUrlString == null || !url.Contains(signinFinishUrlString))
            {
                _logger.Info($"Current url ({url}) is not finish url. Skipping.");
                return;
            }

            _logger.Info("Extracting token from finish url.");
            var (extracted, token) = _tokenExtractor.TryGetToken(url);
            if (extracted)
            {
                if (token.Length >= MaxTokenLength)
                {
                    _logger.Info($"Token length > {nameof(MaxTokenLength)}.");
                    await _errorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.RetryAndCloseApp);
                    // After the dialog, the back stack is set to this page type with no parameter.
                    NavigationService.SetBackStack(typeof(OAuthWebViewSignInViewModel), null);
                }
                else
                {
                    _logger.Info("Start login.");
                    _loginOperation.Start(token, null);
                }
            }
            else
            {
                _logger.Warn("Failed to extract token from url.");
                await _errorDialogService.ShowSomethingWrong(IOAuthErrorDialogService.AfterError.OkLoginAgain);
            }
        }

        /// <summary>
        /// The timer is stopped before the result is handled, so it cannot tick into a completed
        /// login; the new loader is stored in the base ProgressItem.
        /// </summary>
        private void OnLoggedIn(CIdAuthenticationResult cidAuthenticationResult)
        {
            _logger.Info("Logged in successfully.");
            _loginRequestTimer.Stop();
            ProgressItem = FullScreenProgressService.DisplayLoader();
            HandleLoginResult(cidAuthenticationResult);
        }

        protected override Task HandleLoginResult(CIdAuthenticationResult result)
        {
            // Only successful results mark the memento as logged in and clear the stored UTM
            // parameters; every result is then passed to the base handling.
            if (result.Succeed)
            {
                _cIdAuthenticationViewModelMementoService.WasLoggedIn = true;
                _utmParametersStorage.ClearParameters();
            }

            return base.HandleLoginResult(result);
        }

        public override void Dispose()
        {
            // Unsubscribing from URL changes first stops SetCurrentUrl from writing into fields
            // that are about to be disposed.
            _oAuthUrlProvider.UrlChanged -= SetCurrentUrl;
            _sendTroubleshootingOnSpecificDeviceRotationsService.Dispose();
            _urlToSetToWebViewField.Dispose();
            _currentWebViewUrlField.Dispose();
            _busyIndicatorSubscription?.Dispose();
            _busyIndicatorSubscription = null;
            _loginRequestTimer.Dispose();
            _loginOperation.Dispose();
            ShowErrorScreenCommand.Dispose();
            base.Dispose();
        }
    }
}
