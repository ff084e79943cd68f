/*
 * Backs the email-or-login sign-in page. The email field starts from the value kept in the shared
 * memento service and writes every change back, so the text survives switching between the sign-in
 * and sign-up pages. Login validates the fields, tracks a click event and sends the credentials,
 * along with the base class's keep-me-logged-in choice, to the connection manager. LoginCommand is
 * re-evaluated on edits and whenever IsBusy changes. Forgot-password and reset-password both push
 * the same dialog, prefilled with the typed email.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Invite;
using Mobile.Domain.Localization;
using Mobile.Domain.MaintenanceMode;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId
{
    [Export(InstanceKind.Transient, typeof(CIdLoginViewModel))]
    public class CIdLoginViewModel : CIdAuthenticationViewModelBase, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, IPageViewModelShownInCurrentApp, ILoginViewModel
    {
        private readonly IMobileThreadSafeField<string>    _emailOrPellaro;
        private readonly IMobileThreadSafeField<string>    _password;
        /// <summary>
        /// The same singleton the sign-up page writes to, which is how text typed there reaches
        /// this page.
        /// </summary>
        private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        private readonly ILoginScreenService _loginScreenService;
        private readonly INavigationService _navigationService;

        public CIdLoginViewModel(IBuildConfiguration buildConfiguration,
                                 IConnectionManager  connectionManager,
                                 IFullScreenProgressService fullScreenProgressService,
                                 IDialogService      dialogService,
                                 IBrowserService     browserService,
                                 IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
                                 ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
                                 CIdLoginViewModelValidator      validator,
                                 IThirdPartyAuthenticationService thirdPartyAuthenticationService,
                                 INavigationService navigationService,
                                 IMaintenanceModeInfoService maintenanceModeInfoService,
                                 ILoginScreenService loginScreenService,
                                 Lazy<IAnalyticService> lazyAnalyticService,
                                 IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
                                 ICurrentCultureService currentCultureService,
                                 IMainThreadDispatcher mainThreadDispatcher,
                                 IPlatformKindProvider platformKindProvider,
                                 INavigationCommandFactory navigationCommandFactory,
                                 IStartupBackStackConfigurationFactory startupBackStackConfigurationFactory,
                                 IStartupLinkProvider startupLinkProvider,
                                 IValidationAdapterFactory validationAdapterFactory,
                                 IFactory<ISendTroubleshootingOnSpecificDeviceRotationsService> troubleshootFactory,
                                 IPrivacyPolicyService privacyPolicyService,
                                 IShowPartnerTabOnAttributionStatusProvider showPartnerTabOnAttributionStatusProvider)
            : base(validator,
                   dialogService,
                   fullScreenProgressService,
                   connectionManager,
                   troubleshootingClickCommandFactory,
                   cIdAuthenticationViewModelMementoService,
                   thirdPartyAuthenticationService,
                   navigationService,
                   maintenanceModeInfoService,
                   selectLanguageControlViewModelFactory,
                   buildConfiguration,
                   currentCultureService,
                   lazyAnalyticService,
                   mainThreadDispatcher,
                   platformKindProvider,
                   startupBackStackConfigurationFactory,
                   startupLinkProvider,
                   validationAdapterFactory,
                   troubleshootFactory,
                   privacyPolicyService,
                   showPartnerTabOnAttributionStatusProvider)
        {
            // Asserts the main thread before any fields or commands are created.
            ThreadAssert.IsMain();

            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _navigationService = navigationService;
            _loginScreenService                            = loginScreenService;
            ProductName                                    = buildConfiguration.ProductName;

            // Seeded with the memento's current value. For example, typing on the sign-up page and
            // then pressing log in leaves that text in this field.
            _emailOrPellaro = MobileThreadSafeFields.CreateMutable<string>(this, _cIdAuthenticationViewModelMementoService.EmailOrPellaro, OnEmailOrPellaroChanged);
            // Unlike the email field, the password has no initial value and is never written to
            // the memento.
            _password   = MobileThreadSafeFields.CreateMutable<string>(this, OnPasswordChanged);

            LoginCommand          = new MobileRelayCommand(Login, CanExecuteLogin);
            ShowHubCreateAccountViewCommand = new MobileRelayCommand(CreateAccount);
            // Built through the navigation command factory rather than as a MobileRelayCommand,
            // and disposed along with the others.
            ForgotPasswordCommand = navigationCommandFactory.Create(ForgotPassword);
        }

        public string Password
        {
            get => _password.Get();
            set => _password.Set(value);
        }

        public IMobileCommand LoginCommand { get; }
        public IMobileCommand ShowHubCreateAccountViewCommand { get; }
        public string        ProductName { get; }
        public override string AnalyticScreenId => "Login";

        public INavigationCommand ForgotPasswordCommand { get; }

        public string EmailOrPellaro
        {
            get => _emailOrPellaro.Get();
            set => _emailOrPellaro.Set(value);
        }

        private void ForgotPassword()
        {
            // Push adds the dialog over this page instead of replacing the back stack. Email
            // carries whatever is typed, even when it is empty.
            _navigationService.Push<IForgotPasswordDialogViewModel, ForgotPasswordDialogViewModelParameters>(
                new ForgotPasswordDialogViewModelParameters
                {
                    Email = EmailOrPellaro
                });
        }

        public override async void TrackOpenedEvent()
        {
            // Waits for the analytics service to finish initializing before tracking. Because the
            // method is async void, callers do not wait for the event to be sent.
            await LazyAnalyticService.Value.Initialization;
            LazyAnalyticService.Value.Track(new LoginOpenedAnalyticEvent(GetMobileInputShownEventValue()));
        }

        private void OnEmailOrPellaroChanged(string latestValue)
        {
            // Stores the callback's value, then refreshes the command's enabled state.
            _cIdAuthenticationViewModelMementoService.EmailOrPellaro = latestValue;
            LoginCommand.RaiseCanExecuteChanged();
        }

        private void OnPasswordChanged()
        {
            LoginCommand.RaiseCanExecuteChanged();
        }

        private bool CanExecuteLogin()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Makes LoginCommand ask CanExecuteLogin again whenever a request starts or ends.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();

            LoginCommand.RaiseCanExecuteChanged();
        }

        private async void Login()
        {
            // Re-runs CIdLoginViewModelValidator's rules. An empty field, or a password shorter
            // than five characters, stops here before any tracking.
            RefreshErrors();

            if (HasErrors)
            {
                return;
            }

            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.EmailAndPassword, GetMobileInputShownEventValue()));
            
            // IsKeepMeLoggedInSelected comes from the base class.
            await this.ExecuteRequestAsync(() => ConnectionManager.LoginToCIdWithCredentials(EmailOrPellaro, Password, IsKeepMeLoggedInSelected));
        }

        protected virtual void CreateAccount()
        {
            // The sign-up screen is shown through the login screen service instead of direct
            // navigation.
            _loginScreenService.ShowSignUpScreen();
        }

        protected override void OnLoginWithFacebookClicked()
        {
            // Only tracks the click; this page never sets RegistrationMethod.
            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.Facebook, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithGoogleClicked()
        {
            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.Google, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithAppleSignInClicked()
        {
            LazyAnalyticService.Value.Track(new SignInClickedAnalyticEvent(CIdAccountRegistrationMethod.Apple, GetMobileInputShownEventValue()));
        }

        protected override void OnResetPasswordClicked()
        {
            // Opens the same dialog as the forgot-password command.
            ForgotPassword();
        }

        public override void Dispose()
        {
            // Disposes the commands and fields first, and calls base.Dispose last.
            LoginCommand.Dispose();
            ShowHubCreateAccountViewCommand.Dispose();
            ForgotPasswordCommand.Dispose();
            _emailOrPellaro.Dispose();
            _password.Dispose();

            base.Dispose();
        }
    }
}
