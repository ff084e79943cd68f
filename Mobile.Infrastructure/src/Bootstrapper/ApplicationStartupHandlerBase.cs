/*
 * Drives application launch. Start records when and how the app was started, and stores any IB
 * parameters and the startup link. For a parsable link it tracks an analytics event when the link
 * is a valid signal link. Then Start either lets the login service show its startup screen or
 * starts the singular navigation operation with the link. NavigateAsync runs under a full-screen
 * loader with auto-connect paused. It chooses platform-specific navigation, the default app
 * screen, or a back stack built from the link. Showing the login screen cancels a navigation still
 * in flight, and Dispose ends the operation and drops that subscription.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.Domain.CId;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.Infrastructure.Partner;
using Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.AutoConnect;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;

namespace Mobile.Infrastructure.Bootstrapper
{
    public abstract class ApplicationStartupHandlerBase : IApplicationStartupHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ApplicationStartupHandlerBase));
        /// <summary>
        /// Most dependencies are wrapped in Lazy, so each is only resolved on its first Value
        /// access.
        /// </summary>
        private readonly Lazy<IAnalyticService> _analyticService;
        private readonly IAppStartupTimeUtcHandler _appStartupTimeUtcHandler;

        private readonly Lazy<IAutoConnectService> _autoConnectService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly Lazy<IMiriNexDeepLinkIBParametersDetector> _miriNexDeepLinkIBParametersDetector;
        private readonly Lazy<IDeepLinkParserFactory> _deepLinkParserFactory;
        private readonly IFullScreenProgressService _fullScreenProgressService;
        private readonly Lazy<IInitialAppTypeProvider> _initialAppTypeProvider;
        private readonly ILoginScreenService _loginScreenService;
        private readonly INavigationService _navigationService;
        private readonly Lazy<IPartnerIdLoader> _partnerIdLoader;
        /// <summary>
        /// This operation runs NavigateAsync. Start passes the link as its argument, and
        /// OnLoginScreenIsShown cancels it.
        /// </summary>
        private readonly ISingularAsyncOperation _pendingNavigationAsyncOperation;
        private readonly Lazy<IStartupBackStackConfigurationFactory> _startupBackStackConfigurationFactory;
        private readonly Lazy<IStartupLinkProvider> _startupLinkProvider;
        private readonly IStartupSourceProvider _startupSourceProvider;
        private readonly Lazy<ITopViewModelService> _topViewModelService;
        private readonly Lazy<ITrySendTroubleShootingReportService> _trySendTroubleShootingReportService;
        private readonly Lazy<ITutorialAvailabilityValueSource> _tutorialAvailabilityValueSource;

        protected ApplicationStartupHandlerBase(
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IFullScreenProgressService fullScreenProgressService,
            Lazy<IAutoConnectService> autoConnectService,
            ILoginScreenService loginScreenService,
            INavigationService navigationService,
            Lazy<ITopViewModelService> topViewModelService,
            Lazy<ITutorialAvailabilityValueSource> tutorialAvailabilityValueSource,
            Lazy<IStartupBackStackConfigurationFactory> startupBackStackConfigurationFactory,
            Lazy<IStartupLinkProvider> startupLinkProvider,
            Lazy<IInitialAppTypeProvider> initialAppTypeProvider,
            Lazy<ITrySendTroubleShootingReportService> trySendTroubleShootingReportService,
            Lazy<IMiriNexDeepLinkIBParametersDetector> miriNexDeepLinkIBParametersDetector,
            Lazy<IPartnerIdLoader> partnerIdLoader,
            Lazy<IDeepLinkParserFactory> deepLinkParserFactory,
            Lazy<IAnalyticService> analyticService,
            IStartupSourceProvider startupSourceProvider,
            IAppStartupTimeUtcHandler appStartupTimeUtcHandler,
            IBuildConfiguration buildConfiguration)
        {
            _fullScreenProgressService = fullScreenProgressService;
            _autoConnectService = autoConnectService;
            _loginScreenService = loginScreenService;
            _navigationService = navigationService;
            _topViewModelService = topViewModelService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
            _startupBackStackConfigurationFactory = startupBackStackConfigurationFactory;
            _startupLinkProvider = startupLinkProvider;
            _initialAppTypeProvider = initialAppTypeProvider;
            _trySendTroubleShootingReportService = trySendTroubleShootingReportService;
            _miriNexDeepLinkIBParametersDetector = miriNexDeepLinkIBParametersDetector;
            _partnerIdLoader = partnerIdLoader;
            _deepLinkParserFactory = deepLinkParserFactory;
            _analyticService = analyticService;
            _startupSourceProvider = startupSourceProvider;
            _appStartupTimeUtcHandler = appStartupTimeUtcHandler;
            _buildConfiguration = buildConfiguration;
            _pendingNavigationAsyncOperation = singularAsyncOperationFactory.Create(
                nameof(ApplicationStartupHandlerBase),
                NavigateAsync);
            // This subscription keeps the handler alive through the login service until Dispose
            // removes it.
            _loginScreenService.LoginScreenIsShown += OnLoginScreenIsShown;
        }

        /// <summary>
        /// Raised by NavigateAndRaiseEvent after each SetBackStack. It is not raised on the
        /// platform-specific path, when the startup screen is shown, or when the fallback finds a
        /// screen already on top.
        /// </summary>
        public event Action NavigatesEverywhereExceptLoginScreen;

        public void Start(string link, string pushEvent)
        {
            // Startup time, the troubleshooting check and the startup source are recorded before
            // anything can return early. They are therefore captured even when the startup screen
            // takes over.
            _appStartupTimeUtcHandler.UpdateStartupUtcTimeIfNeeded();
            _trySendTroubleShootingReportService.Value.SendTroubleshootingIfNeeded(link);
            _startupSourceProvider.SetSource(link, pushEvent);
            IsStarted = true;
            _logger.Info(QALogsConstants.StartedWithDeepLink(link));
            _miriNexDeepLinkIBParametersDetector.Value.SaveIBParametersFromDeepLinkIfExist(link);
            _startupLinkProvider.Value.TryToSetLink(link);
            // Analytics only runs for an absolute URI with a non-empty path. The path is unescaped
            // first, so for example "%20" becomes a space before the parser factory sees it.
            if (!string.IsNullOrEmpty(link) &&
                Uri.TryCreate(link, UriKind.Absolute, out var linkUri) &&
                linkUri != null &&
                !linkUri.AbsolutePath.IsNullOrEmpty())
            {
                var path = Uri.UnescapeDataString(linkUri.AbsolutePath);
                // Parser lookup or validation failures are logged at Info level and swallowed, so
                // a malformed link cannot abort startup.
                try
                {
                    if (_deepLinkParserFactory.Value.GetParser(path) is SignalDeepLinkParser signalDeepLinkParser &&
                        signalDeepLinkParser.IsValidUri(path))
                    {
                        _analyticService.Value.Track(new AppIsOpenedWithSignalLinkEvent());
                    }
                }
                catch (Exception)
                {
                    _logger.Info($"Failed to parse deep link {link}");
                }
            }

            // Partner-id loading starts only when broker OAuth is enabled, the startup screen is
            // about to show, and a nickname was found in the link. Its result is not awaited, so
            // Start does not block on it.
            if (_buildConfiguration.IsBrokerOAuthEnabled && _loginScreenService.WillShowStartupScreen &&
                _miriNexDeepLinkIBParametersDetector.Value.TryGetNickname(out var nickname))
            {
                StartLoadingPartnerIdForOAuthUnauthorizedSession(nickname);
            }
            // When the startup screen is shown, no navigation operation is started here.
            if (_loginScreenService.TryShowStartupScreen())
            {
                return;
            }
            _pendingNavigationAsyncOperation.Start(link);
        }

        public bool IsStarted { get; private set; }

        private void StartLoadingPartnerIdForOAuthUnauthorizedSession(string nickname)
        {
            _partnerIdLoader.Value.StartLoadPartnerIdAsync(nickname);
        }

        private void OnLoginScreenIsShown()
        {
            _logger.Info("Login screen is shown");
            // A navigation that has already completed is left alone. Only a still-running one is
            // cancelled, so it cannot finish by setting a back stack over the login screen.
            if (_pendingNavigationAsyncOperation.IsCompleted)
            {
                return;
            }
            _logger.Info("Operation canceled");
            _pendingNavigationAsyncOperation.Cancel();
        }

        /// <summary>
        /// The two using blocks keep the loader visible and auto-connect paused until this method
        /// leaves, on every return path and on exceptions. The deeplink argument is whatever Start
        /// passed in. A non-string value becomes a null link and takes the fallback branch.
        /// </summary>
        protected virtual async Task NavigateAsync(object deeplink, IPublicCancellationToken cancellationToken)
        {
            using (_fullScreenProgressService.DisplayLoader())
            {
                using (_autoConnectService.Value.Pause())
                {
                    var link = deeplink as string;
                    _autoConnectService.Value.Connect();
                    // Platform-specific navigation takes precedence over any link. Subclasses opt
                    // in by overriding both hooks below.
                    if (IsPlatformSpecificNavigationNeeded())
                    {
                        DoPlatformSpecificNavigation();
                        return;
                    }

                    // An empty link, an active tutorial, or a string that is not an absolute URI
                    // all skip back-stack building and fall back to the default app screen.
                    if (link.IsNullOrEmpty() ||
                        IsTutorialInProgress() ||
                        !Uri.TryCreate(link, UriKind.Absolute, out var linkUri) ||
                        linkUri == null)
                    {
                        NavigateToAppIfNeeded();
                        return;
                    }

                    _logger.Info("Wait for backstack");
                    // The cancellation token reaches back-stack creation, so a login-screen cancel
                    // can stop it here. In that case ResetLink is never reached.
                    var configuration = await _startupBackStackConfigurationFactory.Value.CreateAsync(link, cancellationToken);
                    // The stored startup link is cleared once it has been turned into a
                    // configuration, whether or not that configuration turns out empty.
                    _startupLinkProvider.Value.ResetLink();
                    if (configuration.BackStack.IsEmpty())
                    {
                        _logger.Info("Backstack is empty");
                        NavigateToAppIfNeeded();
                        return;
                    }

                    _logger.Info("Navigate to backstack");
                    NavigateAndRaiseEvent(configuration);
                }
            }
        }

        /// <summary>
        /// Defaults to false, so the base class always takes the link-based path.
        /// </summary>
        protected virtual bool IsPlatformSpecificNavigationNeeded()
        {
            return false;
        }

        protected virtual void DoPlatformSpecificNavigation()
        {
        }

        private bool IsTutorialInProgress()
        {
            return _tutorialAvailabilityValueSource.Value.Value;
        }

        /// <summary>
        /// The fallback only navigates when no navigatable view model is on top, so it never
        /// replaces a screen that is already shown.
        /// </summary>
        private void NavigateToAppIfNeeded()
        {
            if (_topViewModelService.Value.NavigatableViewModel == null)
            {
                NavigateToApp();
            }
        }

        /// <summary>
        /// Builds a one-entry back stack holding the initial app type.
        /// </summary>
        private void NavigateToApp()
        {
            var backStackConfiguration =
                new BackStackConfiguration(
                    new BackStackConfigurationItem(
                        _initialAppTypeProvider.Value.AppType));
            NavigateAndRaiseEvent(backStackConfiguration);
        }

        /// <summary>
        /// Protected so that subclass navigation can set a back stack and raise
        /// NavigatesEverywhereExceptLoginScreen in the same way.
        /// </summary>
        protected void NavigateAndRaiseEvent(IBackStackConfiguration configuration)
        {
            _navigationService.SetBackStack(configuration);
            NavigatesEverywhereExceptLoginScreen.Raise();
        }

        /// <summary>
        /// Disposes the navigation operation and unsubscribes from the login screen event.
        /// </summary>
        public void Dispose()
        {
            _pendingNavigationAsyncOperation.Dispose();
            _loginScreenService.LoginScreenIsShown -= OnLoginScreenIsShown;
        }
    }
}
