/*
 * Backs the sign-up page, where a user creates an account with email and password or through the
 * third-party buttons that the base class handles. The typed email is copied into the shared
 * memento service so the login page opens with the same text, and every edit re-evaluates
 * SignUpCommand. Pressing sign up runs validation, records EmailAndPassword as the current
 * registration method, tracks an analytics event and hands the request to the connection manager.
 * The privacy-policy visibility flag is recomputed whenever the broker configuration changes, and
 * Dispose removes that subscription.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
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
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SelectLanguageControl;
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
    [Export(InstanceKind.Transient, typeof(CIdCreateAccountViewModel))]
    public class CIdCreateAccountViewModel : CIdAuthenticationViewModelBase, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, IPageViewModelShownInCurrentApp
    {
        /// <summary>
        /// Holds the typed email; its change callback copies the value into the memento.
        /// </summary>
        private readonly IMobileThreadSafeField<string>                        _emailOrMiriNexId;
        private readonly IMobileThreadSafeField<string>                        _password;
        private readonly ICalculatedField<bool>                                _isPrivacyPolicyTextVisibleField;
        private readonly IBrokerConfigurationRepository                        _brokerConfigurationRepository;
        private readonly ICIdAuthenticationViewModelMementoService             _cIdAuthenticationViewModelMementoService;
        private readonly ICurrentRegistrationMethodService                     _currentRegistrationMethodService;
        /// <summary>
        /// True only for the first sign-up page created while the persisted flag was still true. It
        /// is cleared after the first opened event is tracked.
        /// </summary>
        private          bool                                                  _isFirstOpening;

        public CIdCreateAccountViewModel(IFactory<ICIdCreateAccountViewModelValidator>                createAccountViewModelValidatorFactory,
                                         IRegistrationScreenOpenedPersistService                       registrationScreenOpenedPersistService,
                                         IConnectionManager                                            connectionManager,
                                         IFullScreenProgressService                                    fullScreenProgressService,
                                         IDialogService                                                dialogService,
                                         IBrowserService                                               browserService,
                                         IFactory<ITroubleshootingClickCommand>                        troubleshootingClickCommandFactory,
                                         ICIdAuthenticationViewModelMementoService                     cIdAuthenticationViewModelMementoService,
                                         IThirdPartyAuthenticationService                              thirdPartyAuthenticationService,
                                         INavigationService                                            navigationService,
                                         IMaintenanceModeInfoService                                   maintenanceModeInfoService,
                                         ICurrentRegistrationMethodService                             currentRegistrationMethodService,
                                         Lazy<IAnalyticService>                                        lazyAnalyticService,
                                         IMainThreadDispatcher                                         mainThreadDispatcher,
                                         IFactory<ISelectLanguageControlViewModel>                     selectLanguageControlViewModelFactory,
                                         IBuildConfiguration                                           buildConfiguration,
                                         IBrokerConfigurationRepository                                brokerConfigurationRepository,
                                         ICurrentCultureService                                        currentCultureService,
                                         IPlatformKindProvider                                         platformKindProvider,
                                         IStartupBackStackConfigurationFactory                         startupBackStackConfigurationFactory,
                                         IStartupLinkProvider                                          startupLinkProvider,
                                         IValidationAdapterFactory                                     validationAdapterFactory,
                                         IFactory<ISendTroubleshootingOnSpecificDeviceRotationsService> troubleshootFactory,
                                         IPrivacyPolicyService                                         privacyPolicyService,
                                         IShowPartnerTabOnAttributionStatusProvider                    showPartnerTabOnAttributionStatusProvider)
            : base(createAccountViewModelValidatorFactory.Create(),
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
            // Construction must happen on the main thread; the assertion checks this before any
            // field or subscription is created.
            ThreadAssert.IsMain();

            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _currentRegistrationMethodService         = currentRegistrationMethodService;
            _brokerConfigurationRepository            = brokerConfigurationRepository;

            // Each Set on these fields calls the given callback, which keeps SignUpCommand's
            // enabled state current.
            _emailOrMiriNexId = MobileThreadSafeFields.CreateMutable<string>(this, OnEmailChanged);
            _password         = MobileThreadSafeFields.CreateMutable<string>(this, OnEditablePropertyChanged);

            // The lambda reads the current broker configuration.
            // OnCurrentBrokerConfigurationChanged calls Refresh so the value follows configuration
            // changes.
            _isPrivacyPolicyTextVisibleField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsPrivacyPolicyTextVisible), () => brokerConfigurationRepository.CurrentBrokerConfiguration.SolsatoBroker);

            ProductName = buildConfiguration.ProductName;

            ShowCIdLogInViewCommand = new MobileRelayCommand(ShowLogInView);
            SignUpCommand           = new MobileRelayCommand(SignUp, CanExecuteSignUp);

            // Reads the persisted flag before clearing it, so only this instance reports a first
            // opening; every page created later reads false.
            _isFirstOpening = registrationScreenOpenedPersistService.IsFirstOpening;

            registrationScreenOpenedPersistService.IsFirstOpening = false;

            // Unsubscribed in Dispose. Without that, the repository's event would keep a reference
            // to this page and call it after disposal.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
        }

        public string        ProductName { get; }
        public IMobileCommand ShowCIdLogInViewCommand { get; }
        public IMobileCommand SignUpCommand { get; }

        public string EmailOrMiriNexId
        {
            get => _emailOrMiriNexId.Get();
            set => _emailOrMiriNexId.Set(value);
        }

        public string Password
        {
            get => _password.Get();
            set => _password.Set(value);
        }

        public override string AnalyticScreenId => "SignUp";

        public bool IsPrivacyPolicyTextVisible => _isPrivacyPolicyTextVisibleField.Value;

        private void OnCurrentBrokerConfigurationChanged()
        {
            _isPrivacyPolicyTextVisibleField.Refresh();
        }

        public override void TrackOpenedEvent()
        {
            // Also passes whether mobile input was shown, using the base class helper.
            LazyAnalyticService.Value.Track(new RegWindowOpenedAnalyticEvent(_isFirstOpening, GetMobileInputShownEventValue()));

            // Cleared so that a second opened event from the same page reports a repeat visit.
            _isFirstOpening = false;
        }

        private void OnEmailChanged(string latestValue)
        {
            // Reads the property rather than latestValue. The login page seeds its own email field
            // from this memento value when it is constructed.
            _cIdAuthenticationViewModelMementoService.EmailOrPellaro = EmailOrMiriNexId;

            OnEditablePropertyChanged();
        }

        private void OnEditablePropertyChanged()
        {
            SignUpCommand.RaiseCanExecuteChanged();
        }

        private bool CanExecuteSignUp()
        {
            // Depends on the base class's IsBusy, so the button is disabled while a request is in
            // progress.
            return !IsBusy;
        }

        private async void SignUp()
        {
            // Re-runs the rules of the validator given to the base constructor; a failing rule,
            // such as a four-character password, returns before any tracking or request.
            RefreshErrors();

            if (HasErrors)
            {
                return;
            }

            // Stored in a singleton before the request starts, so code that runs after sign-up can
            // read which method was used.
            _currentRegistrationMethodService.RegistrationMethod = CIdAccountRegistrationMethod.EmailAndPassword;

            // The third-party overrides below track the same event type with their own method, but
            // only this path sets RegistrationMethod.
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.EmailAndPassword, GetMobileInputShownEventValue()));
            
            await this.ExecuteRequestAsync(() => ConnectionManager.SignUpToCId(EmailOrMiriNexId, Password, true));
        }

        protected virtual void ShowLogInView()
        {
            // Replaces the navigation back stack with the login page instead of pushing onto it.
            NavigationService.SetBackStack<CIdLoginViewModel>();
        }

        protected override void OnLoginWithFacebookClicked()
        {
            // Only tracks the click; nothing here changes RegistrationMethod.
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.Facebook, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithGoogleClicked()
        {
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.Google, GetMobileInputShownEventValue()));
        }

        protected override void OnLoginWithAppleSignInClicked()
        {
            LazyAnalyticService.Value.Track(new SignUpClickedAnalyticEvent(CIdAccountRegistrationMethod.Apple, GetMobileInputShownEventValue()));
        }

        public override void Dispose()
        {
            // Unsubscribes first, then disposes the commands and fields, and calls base.Dispose
            // last.
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;

            ShowCIdLogInViewCommand.Dispose();
            SignUpCommand.Dispose();
            _emailOrMiriNexId.Dispose();
            _password.Dispose();
            base.Dispose();
        }
    }
}
