/*
 * Drives a credentials login page. The EmailOrPellaro and password values live in thread-safe
 * bindable fields, and each edit re-checks whether the login command may run. EmailOrPellaro is
 * seeded from the authentication memento service and written back on every change, so a rebuilt
 * page shows the last typed value. Login first re-runs validation and, when no errors remain,
 * hands the credentials to the connection manager through the base class's request execution. The
 * remaining commands push the reset-password page with the current EmailOrPellaro, or open the
 * demo or live account pages.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Invite;
using Mobile.Domain.MaintenanceMode;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Elronex
{
    /// <summary>
    /// Exported to the container as a view-model instance; its validation rules come from
    /// ElronexLoginViewModelValidator, which is passed to the base class.
    /// </summary>
    [Export(InstanceKind.ViewModel)]
    public sealed class ElronexLoginViewModel : AuthenticationViewModelBase,
        IPageViewModelWithoutBackStack, ILoginViewModel
    {
        [NotNull] private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        [NotNull] private readonly IConnectionManager _connectionManager;
        /// <summary>
        /// Backs EmailOrPellaro; its change callback mirrors every new value into the memento
        /// service.
        /// </summary>
        [NotNull] private readonly IMobileThreadSafeField<string> _email;
        [NotNull] private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
        [NotNull] private readonly IMobileThreadSafeField<string> _password;
        [NotNull] private readonly IMobileThreadSafeField<bool> _rememberPassword;

        public ElronexLoginViewModel([NotNull] IConnectionManager connectionManager,
            [NotNull] IFullScreenProgressService fullScreenProgressService,
            [NotNull] IDialogService dialogService,
            [NotNull] IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            [NotNull] IOpenDemoAccountPageService openDemoAccountPageService,
            [NotNull] IOpenLiveAccountPageService openLiveAccountPageService,
            [NotNull] ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
            [NotNull] INavigationService navigationService,
            [NotNull] IMaintenanceModeInfoService maintenanceModeInfoService,
            [NotNull] IFactory<Controls.SelectLanguageControl.ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            [NotNull] IStartupBackStackConfigurationFactory startupBackStackConfigurationFactory,
            [NotNull] IStartupLinkProvider startupLinkProvider,
            [NotNull] IValidationAdapterFactory validationAdapterFactory,
            [NotNull] IBuildConfiguration buildConfiguration,
            [NotNull] IShowPartnerTabOnAttributionStatusProvider showPartnerTabOnAttributionStatusProvider)
            : base(
                ElronexLoginViewModelValidator.Instance,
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
            // The constructor expects the main thread and asserts this before any field or command
            // is created.
            ThreadAssert.IsMain();

            _connectionManager = connectionManager;
            _openDemoAccountPageService = openDemoAccountPageService;
            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;

            // Starts from the memento's stored value, so input typed before the page was
            // re-created reappears.
            _email = MobileThreadSafeFields.CreateMutable(this, _cIdAuthenticationViewModelMementoService.EmailOrPellaro, OnEmailChanged);
            _password = MobileThreadSafeFields.CreateMutable<string>(this, OnPasswordChanged);
            // Remember-password starts as on, so a user who never touches it gets true sent with
            // the login.
            _rememberPassword = MobileThreadSafeFields.CreateMutable(this, true);

            // Only LoginCommand gets a can-execute predicate; the other three commands are built
            // without one.
            LoginCommand = new MobileRelayCommand(Login, CanExecuteRequest);
            ForgotPasswordCommand = new MobileRelayCommand(ForgotPassword);
            CreateDemoAccountCommand = new MobileRelayCommand(CreateDemoAccount);
            // The live-account service method is bound directly, so no field keeps a reference to
            // that service.
            CreateLiveAccountCommand = new MobileRelayCommand(openLiveAccountPageService.ShowOpenLiveAccountPage);
        }
        
        [UsedImplicitly]
        public string Password
        {
            get => _password.Get();
            set => _password.Set(value, nameof(Password));
        }

        [UsedImplicitly]
        public bool RememberPassword
        {
            get => _rememberPassword.Get();
            set => _rememberPassword.Set(value, nameof(RememberPassword));
        }

        [UsedImplicitly]
        public IMobileCommand LoginCommand { get; }

        public override string AnalyticScreenId => "ElronexLogin";

        [UsedImplicitly]
        public MobileRelayCommand ForgotPasswordCommand { get; }

        [UsedImplicitly]
        public MobileRelayCommand CreateDemoAccountCommand { get; }

        [UsedImplicitly]
        public MobileRelayCommand CreateLiveAccountCommand { get; }

        [UsedImplicitly]
        public string EmailOrPellaro
        {
            get => _email.Get();
            set => _email.Set(value, nameof(EmailOrPellaro));
        }

        private void CreateDemoAccount()
        {
            _openDemoAccountPageService.ShowOpenDemoAccountPage();
        }

        /// <summary>
        /// Persists the value for later page instances and re-queries CanExecuteRequest, so the
        /// login button reacts to the EmailOrPellaro becoming empty or filled.
        /// </summary>
        private void OnEmailChanged(string latestValue)
        {
            _cIdAuthenticationViewModelMementoService.EmailOrPellaro = latestValue;
            LoginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The password is not persisted; only the command's enabled state is refreshed.
        /// </summary>
        private void OnPasswordChanged(string latestValue)
        {
            LoginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Example: with no request running and no errors, "a@b" with an empty password gives
        /// false, and typing one password character makes it true.
        /// </summary>
        private bool CanExecuteRequest()
        {
            return !IsBusy && !HasErrors && EmailOrPellaro.HasChars() && Password.HasChars();
        }

        /// <summary>
        /// IsBusy is part of CanExecuteRequest, so the login command must be re-queried whenever
        /// the base class changes it, or its enabled state would lag behind the request state.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            base.OnIsBusyChanged();
            LoginCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// async void because it runs as a command handler; any result handling happens inside the
        /// base class's ExecuteRequestAsync.
        /// </summary>
        private async void Login()
        {
            // Raising change notifications for all properties lets validation run over every field
            // before HasErrors is read, including fields the user never edited.
            TriggerValidation();
            if (HasErrors)
            {
                return;
            }

            await ExecuteRequestAsync<CIdCredentialsAuthenticationResult>(() =>
            {
                return _connectionManager.LoginToCIdWithCredentials(EmailOrPellaro, Password, RememberPassword);
            }, null);
        }

        private void ForgotPassword()
        {
            // Passes the current EmailOrPellaro so the reset page receives what the user already
            // typed.
            var parameter = new ElronexResetPasswordViewModelParameter(EmailOrPellaro);
            NavigationService.Push(typeof(ElronexResetPasswordViewModel), parameter);
        }

        private void TriggerValidation()
        {
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Commands and fields are disposed before base.Dispose, so callbacks into this instance
        /// stop before the base is torn down.
        /// </summary>
        public override void Dispose()
        {
            LoginCommand.Dispose();
            CreateDemoAccountCommand.Dispose();
            CreateLiveAccountCommand.Dispose();
            ForgotPasswordCommand.Dispose();

            _email.Dispose();
            _password.Dispose();
            _rememberPassword.Dispose();
            base.Dispose();
        }
    }
}
