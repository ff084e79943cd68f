/*
 * Extends the authentication base with Google, Facebook and Apple sign-in commands. Each command
 * shows a loader, calls the third-party authentication service with the keep-me-logged-in choice,
 * and passes any result that is not a cancellation to the shared HandleLoginResult. The login
 * commands are disabled while IsBusy is true, because OnIsBusyChanged makes them re-query
 * IsNotBusy. A successful login also sets WasLoggedIn on the memento service. The constructor
 * schedules the screen-opened analytics event on the main thread once the analytic service is
 * initialized. Culture changes call UpdateErrors.
 */
namespace Mobile.ViewModels.CId
{
    using Commands;
    using Controls.SelectLanguageControl;
    using Core.Binding.Core;
    using Core.Container;
    using Core.Tools.Application.Instrumentation.Log;
    using Core.Tools.Extensions;
    using Core.Tools.Threading;
    using Domain.Analytic;
    using Domain.Application.Configuration;
    using Domain.CId.Authentication;
    using Domain.CId.ThirdPartyAuthentication;
    using Domain.Connection;
    using Domain.Invite;
    using Domain.Localization;
    using Domain.MaintenanceMode;
    using Instrumentation.Threading;
    using LocalizedStrings;
    using Services;
    using Services.Dialogs;
    using Services.Navigation;
    using Services.Progress;
    using System;
    using System.Threading.Tasks;
    using TestTools.TroubleshootingClickCommand;
    using Validation;
    using WebView;

    public abstract class CIdAuthenticationViewModelBase : AuthenticationViewModelBase, ICurrentCultureChangedListener
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        private readonly ICurrentCultureService _currentCultureService;
        /// <summary>
        /// Starts as true, so keep-me-logged-in is preselected. The setter passes the property name
        /// for change notification.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isKeepMeLoggedInSelected;
        private readonly ILogger _logger;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPrivacyPolicyService _privacyPolicyService;
        private readonly IThirdPartyAuthenticationService _thirdPartyAuthenticationService;
        private readonly ISendTroubleshootingOnSpecificDeviceRotationsService _troubleshootService;
        protected readonly IConnectionManager ConnectionManager;
        /// <summary>
        /// Lazy, so the analytic service is created only when the scheduled tracking or a subclass
        /// first reads Value.
        /// </summary>
        protected readonly Lazy<IAnalyticService> LazyAnalyticService;

        protected CIdAuthenticationViewModelBase(
            IAbstractValidator validator,
            IDialogService dialogService,
            IFullScreenProgressService fullScreenProgressService,
            IConnectionManager connectionManager,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
            IThirdPartyAuthenticationService thirdPartyAuthenticationService,
            INavigationService navigationService,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            IBuildConfiguration buildConfiguration,
            ICurrentCultureService currentCultureService,
            Lazy<IAnalyticService> lazyAnalyticService,
            IMainThreadDispatcher mainThreadDispatcher,
            IPlatformKindProvider platformKindProvider,
            IStartupBackStackConfigurationFactory startupBackStackConfigurationFactory,
            IStartupLinkProvider startupLinkProvider,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<ISendTroubleshootingOnSpecificDeviceRotationsService> troubleshootFactory,
            IPrivacyPolicyService privacyPolicyService,
            IShowPartnerTabOnAttributionStatusProvider showPartnerTabOnAttributionStatusProvider)
            : base(validator,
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
            ConnectionManager = connectionManager;
            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _thirdPartyAuthenticationService = thirdPartyAuthenticationService;
            _buildConfiguration = buildConfiguration;
            _currentCultureService = currentCultureService;
            LazyAnalyticService = lazyAnalyticService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _privacyPolicyService = privacyPolicyService;
            _isKeepMeLoggedInSelected = MobileThreadSafeFields.CreateMutable(this, true);

            // The three login commands share the IsNotBusy guard. The privacy policy command has
            // none and stays enabled during a request.
            LoginWithGoogleCommand = new MobileRelayCommand(LoginWithGoogleAccount, IsNotBusy);
            LoginWithFacebookCommand = new MobileRelayCommand(LoginWithFacebook, IsNotBusy);
            LoginWithAppleCommand = new MobileRelayCommand(LoginWithApple, IsNotBusy);
            ShowPrivacyPolicyCommand = new MobileRelayCommand(ShowPrivacyPolicy);
            // Named after the runtime type, so log lines show the concrete subclass rather than
            // this base.
            _logger = LoggerFactory.GetClassLogger(GetType().Name);

            IsGoogleAuthEnabled = buildConfiguration.IsGoogleAuthEnabled;
            IsFacebookAuthEnabled = buildConfiguration.IsFacebookAuthEnabled;
            IsAppleAuthEnabled = platformKindProvider.IsIos13OrAbove;
            // Apple is not part of this flag. Examples: Android with only Facebook enabled gives
            // true; iOS below 13 with Google enabled gives false; iOS 13 with neither Google nor
            // Facebook enabled gives false.
            IsSocialAuthEnabled = (platformKindProvider.IsAndroid || platformKindProvider.IsIos13OrAbove) &&
                                  (IsGoogleAuthEnabled || IsFacebookAuthEnabled);

            // The listener is removed in Dispose.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);

            _troubleshootService = troubleshootFactory.Create();

            // This call reads the virtual IsTrackOpenedEventOnCreateEnabled before any subclass
            // constructor body has run.
            ScheduleAnalyticServiceInitialization();
        }

        public abstract void TrackOpenedEvent();

        /// <summary>
        /// Returning false skips the automatic opened event scheduled by the constructor.
        /// </summary>
        protected virtual bool IsTrackOpenedEventOnCreateEnabled { get; } = true;

        public IMobileCommand LoginWithGoogleCommand { get; }

        public IMobileCommand LoginWithFacebookCommand { get; }

        public IMobileCommand LoginWithAppleCommand { get; }

        public MobileRelayCommand ShowPrivacyPolicyCommand { get; }

        public bool IsSocialAuthEnabled { get; }

        public bool IsGoogleAuthEnabled { get; }

        public bool IsFacebookAuthEnabled { get; }

        public bool IsAppleAuthEnabled { get; }

        public bool IsKeepMeLoggedInSelected
        {
            get => _isKeepMeLoggedInSelected.Get();
            set => _isKeepMeLoggedInSelected.Set(value, nameof(IsKeepMeLoggedInSelected));
        }

        /// <summary>
        /// True only when the build configuration is the Android type and its
        /// ShowPrivacyPolicyOnStartScreens flag is set.
        /// </summary>
        public bool IsPrivacyPolicyLinkVisible => _buildConfiguration is IDroidBuildConfiguration droidBuildConfiguration
                                                  && droidBuildConfiguration.ShowPrivacyPolicyOnStartScreens;

        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            UpdateErrors();
        }

        private void ScheduleAnalyticServiceInitialization()
        {
            if (!IsTrackOpenedEventOnCreateEnabled)
            {
                return;
            }

            // Fire-and-forget at Medium priority. Awaiting Initialization first means
            // TrackOpenedEvent never runs against an uninitialized analytic service.
            _mainThreadDispatcher.ExecuteAsync(async () =>
            {
                await LazyAnalyticService.Value.Initialization;
                TrackOpenedEvent();
            }, DispatcherPriority.Medium);
        }

        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            // Each change re-queries CanExecute, which reads IsNotBusy, so the buttons disable and
            // enable with IsBusy.
            LoginWithGoogleCommand.RaiseCanExecuteChanged();
            LoginWithFacebookCommand.RaiseCanExecuteChanged();
            LoginWithAppleCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Order: subclass hook, busy flag, loader, provider call, loader stop, result handling.
        /// IsBusy is cleared only after handling, so the buttons stay disabled until navigation or
        /// the error dialog finishes, unlike ExecuteRequestAsync.
        /// </summary>
        private async void LoginWithFacebook()
        {
            _logger.Info(nameof(LoginWithFacebook));
            OnLoginWithFacebookClicked();

            IsBusy = true;
            ProgressItem = FullScreenProgressService.DisplayLoader();

            _logger.Info("Begin await LoginWithFacebookAsync");
            CIdAuthenticationResult loginResult = await _thirdPartyAuthenticationService.LoginWithFacebookAsync(IsKeepMeLoggedInSelected);
            _logger.Info("End await LoginWithFacebookAsync");

            ProgressItem?.Stop();

            // A cancelled sign-in shows no dialog and causes no navigation. A successful result
            // reaches HandleLoginResult because its Error does not match RequestCanceledError.
            if (!(loginResult.Error is RequestCanceledError))
            {
                await HandleLoginResult(loginResult);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Same sequence as LoginWithFacebook, with the Apple provider and its own click hook.
        /// </summary>
        private async void LoginWithApple()
        {
            _logger.Info(nameof(LoginWithApple));
            OnLoginWithAppleSignInClicked();

            IsBusy = true;
            ProgressItem = FullScreenProgressService.DisplayLoader();

            _logger.Info("Begin await LoginWithAppleAsync");
            CIdAuthenticationResult loginResult = await _thirdPartyAuthenticationService.LoginWithAppleAccountAsync(IsKeepMeLoggedInSelected);
            _logger.Info("End await LoginWithAppleAsync");

            ProgressItem?.Stop();

            if (!(loginResult.Error is RequestCanceledError))
            {
                await HandleLoginResult(loginResult);
            }

            IsBusy = false;
        }

        private bool IsNotBusy()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Same sequence as the other providers, but without the begin and end log lines.
        /// </summary>
        private async void LoginWithGoogleAccount()
        {
            OnLoginWithGoogleClicked();

            IsBusy = true;
            ProgressItem = FullScreenProgressService.DisplayLoader();

            CIdAuthenticationResult loginResult = await _thirdPartyAuthenticationService.LoginWithGoogleAccountAsync(IsKeepMeLoggedInSelected);

            ProgressItem?.Stop();

            if (!(loginResult.Error is RequestCanceledError))
            {
                await HandleLoginResult(loginResult);
            }

            IsBusy = false;
        }

        /// <summary>
        /// Only a dialog result that SucceededWith the Positive button calls
        /// OnResetPasswordClicked. Choosing try again or any other outcome simply closes the
        /// dialog.
        /// </summary>
        protected override async Task OnCIdAuthenticationFailed(CIdAuthenticationFailedError error)
        {
            var dialogButton = await DialogService.ShowDialogAsync(MobileStrings.Error,
                    MobileStrings.HubLoginView_IncorrectCredentialsPleaseTryAgainOrResetPassword,
                    MobileStrings.ResetPassword,
                    MobileStrings.TryAgain);

            if (dialogButton.SucceededWith(DialogButton.Positive))
            {
                OnResetPasswordClicked();
            }
        }

        protected override Task HandleLoginResult(CIdAuthenticationResult result)
        {
            if (result.Succeed)
            {
                // Set before the base call, so the flag is stored even when the base later drops
                // the result because ProgressItem was cleared.
                _cIdAuthenticationViewModelMementoService.WasLoggedIn = true;
            }

            return base.HandleLoginResult(result);
        }

        protected virtual void OnLoginWithFacebookClicked() { }

        protected virtual void OnLoginWithGoogleClicked() { }

        protected virtual void OnLoginWithAppleSignInClicked() { }

        protected virtual void OnResetPasswordClicked() { }

        /// <summary>
        /// Gives the text "true" or "false" from the build flag, for use as an analytics event
        /// value.
        /// </summary>
        protected string GetMobileInputShownEventValue()
        {
            return _buildConfiguration.CustomSolsatoAuthScreen
                ? "true"
                : "false";
        }

        private void ShowPrivacyPolicy()
        {
            _privacyPolicyService.ShowPrivacyPolicyWebView();
        }

        public override void Dispose()
        {
            // The culture listener and thread-safe field are released first, then the commands and
            // troubleshooting service. base.Dispose comes last and unhooks maintenance events and
            // the shared children.
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            _isKeepMeLoggedInSelected.Dispose();
            ((IDisposable)LoginWithFacebookCommand).Dispose();
            ((IDisposable)LoginWithGoogleCommand).Dispose();
            ((IDisposable)LoginWithAppleCommand).Dispose();
            ShowPrivacyPolicyCommand.Dispose();
            _troubleshootService.Dispose();

            base.Dispose();
        }
    }
}
