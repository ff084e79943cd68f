/*
 * Implements the Solsato sign-up screen on top of the shared account-creation view model. It adds
 * a phone number, which its validator checks, and a default phone code taken from the user's
 * detected country. Readiness changes of the country provider trigger a recalculation of that
 * code, and phone edits refresh the sign-up command. The log-in link switches the host page to its
 * login view instead of navigating away. After a successful registration the phone number goes to
 * the profile update daemon before the base class handles the result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Geo;
using Mobile.Domain.Connection;
using Mobile.Domain.Invite;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Analytic;
using Mobile.Domain.MaintenanceMode;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.CId.ProfileManagement;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato;

[Export(InstanceKind.Contextual, typeof(ISolsatoCIdCreateAccountViewModel))]
public sealed class SolsatoCIdCreateAccountViewModel : CIdCreateAccountViewModel, ISolsatoCIdCreateAccountViewModel
{
    /// <summary>
    /// Cached value for DefaultPhoneCode, recalculated only when Refresh is called.
    /// </summary>
    private readonly ICalculatedField<string> _defaultPhoneCodeField;
    /// <summary>
    /// The host page; used to switch to its login view.
    /// </summary>
    private readonly ISolsatoAuthenticationViewModelNavigationProvider _solsatoAuthenticationViewModelNavigationProvider;
    private readonly IMobileThreadSafeField<string> _phoneNumberField;
    private readonly IProfilePhoneUpdateDaemon _profilePhoneUpdateDaemon;
    private readonly IUserCountryProvider _userCountryProvider;

    public SolsatoCIdCreateAccountViewModel(
        [NotNull] IFactory<ISolsatoCIdCreateAccountViewModelValidator> solsatoCIdCreateAccountViewModelValidatorFactory,
        [NotNull] ISolsatoAuthenticationViewModelNavigationProvider solsatoAuthenticationViewModelNavigationProvider,
        [NotNull] IRegistrationScreenOpenedPersistService registrationScreenOpenedPersistService,
        [NotNull] IConnectionManager connectionManager,
        [NotNull] IFullScreenProgressService fullScreenProgressService,
        [NotNull] IDialogService dialogService,
        [NotNull] IBrowserService browserService,
        [NotNull] IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
        [NotNull] ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
        [NotNull] IThirdPartyAuthenticationService thirdPartyAuthenticationService,
        [NotNull] INavigationService navigationService,
        [NotNull] IMaintenanceModeInfoService maintenanceModeInfoService,
        [NotNull] ICurrentRegistrationMethodService currentRegistrationMethodService,
        [NotNull] Lazy<IAnalyticService> lazyAnalyticService,
        [NotNull] IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
        [NotNull] IProfilePhoneUpdateDaemon profilePhoneUpdateDaemon,
        [NotNull] IUserCountryProvider userCountryProvider,
        [NotNull] IMainThreadDispatcher mainThreadDispatcher,
        [NotNull] IBuildConfiguration buildConfiguration,
        [NotNull] IBrokerConfigurationRepository brokerConfigurationRepository,
        [NotNull] ICurrentCultureService currentCultureService,
        [NotNull] IPlatformKindProvider platformKindProvider,
        [NotNull] IStartupBackStackConfigurationFactory startupBackStackConfigurationFactory,
        [NotNull] IStartupLinkProvider startupLinkProvider,
        [NotNull] IValidationAdapterFactory validationAdapterFactory,
        [NotNull] IFactory<ISendTroubleshootingOnSpecificDeviceRotationsService> troubleshootFactory,
        [NotNull] IPrivacyPolicyService privacyPolicyService,
        [NotNull] IShowPartnerTabOnAttributionStatusProvider showPartnerTabOnAttributionStatusProvider) : base(solsatoCIdCreateAccountViewModelValidatorFactory,
                                                                                                               registrationScreenOpenedPersistService,
                                                                                                               connectionManager,
                                                                                                               fullScreenProgressService,
                                                                                                               dialogService,
                                                                                                               browserService,
                                                                                                               troubleshootingClickCommandFactory,
                                                                                                               cIdAuthenticationViewModelMementoService,
                                                                                                               thirdPartyAuthenticationService,
                                                                                                               navigationService,
                                                                                                               maintenanceModeInfoService,
                                                                                                               currentRegistrationMethodService,
                                                                                                               lazyAnalyticService,
                                                                                                               mainThreadDispatcher,
                                                                                                               selectLanguageControlViewModelFactory,
                                                                                                               buildConfiguration,
                                                                                                               brokerConfigurationRepository,
                                                                                                               currentCultureService,
                                                                                                               platformKindProvider,
                                                                                                               startupBackStackConfigurationFactory,
                                                                                                               startupLinkProvider,
                                                                                                               validationAdapterFactory,
                                                                                                               troubleshootFactory,
                                                                                                               privacyPolicyService,
                                                                                                               showPartnerTabOnAttributionStatusProvider)
    {
        ThreadAssert.IsMain();

        _solsatoAuthenticationViewModelNavigationProvider = solsatoAuthenticationViewModelNavigationProvider;
        _profilePhoneUpdateDaemon = profilePhoneUpdateDaemon;
        _userCountryProvider = userCountryProvider;
        // Bound to the DefaultPhoneCode property name, so recalculated values are published under
        // that property.
        _defaultPhoneCodeField = CalculatedFields.CreateCalculatedField(this, nameof(DefaultPhoneCode), CalculateDefaultPhoneCode);
        // Each phone number edit re-queries CanExecute of the inherited sign-up command, so
        // validation errors on the number can enable or disable it.
        _phoneNumberField = MobileThreadSafeFields.CreateMutable<string>(this, OnPhoneNumberChanged);

        // The subscription outlives construction and is removed in Dispose; without that the
        // provider would keep this instance reachable.
        _userCountryProvider.IsReadyChanged += OnUserCountryProviderIsReadyChanged;
    }

    /// <summary>
    /// Getter without setter, so it returns false and turns off the base class's tracking on
    /// creation; the host page calls TrackOpenedEvent when this view is shown.
    /// </summary>
    protected override bool IsTrackOpenedEventOnCreateEnabled { get; }

    public string DefaultPhoneCode => _defaultPhoneCodeField.Value;

    public string PhoneNumber
    {
        get => _phoneNumberField.Get();
        set => _phoneNumberField.Set(value);
    }

    private void OnUserCountryProviderIsReadyChanged() => _defaultPhoneCodeField.Refresh();

    /// <summary>
    /// Yields null until the provider is ready or when it has no country. Otherwise it is the
    /// country's first listed phone code, or null when that list is empty. For example, a country
    /// listing two codes gives the first.
    /// </summary>
    private string CalculateDefaultPhoneCode()
    {
        if (_userCountryProvider.IsReady is false)
        {
            return null;
        }

        var country = _userCountryProvider.Country;

        return country?.Phones.FirstOrDefault();
    }

    /// <summary>
    /// Phone number edits re-query the sign-up command's availability, because the number is
    /// validated alongside email and password.
    /// </summary>
    private void OnPhoneNumberChanged() => SignUpCommand.RaiseCanExecuteChanged();

    /// <summary>
    /// Replaces the base navigation with a switch inside the same host page.
    /// </summary>
    protected override void ShowLogInView() => _solsatoAuthenticationViewModelNavigationProvider.NavigateToLoginView();

    protected override Task HandleLoginResult(CIdAuthenticationResult result)
    {
        // Use PhoneNumber only after successful registration
        if (result.Succeed)
        {
            // The update runs before the base class processes the result.
            _profilePhoneUpdateDaemon.Update(PhoneNumber);
        }

        return base.HandleLoginResult(result);
    }

    public override void Dispose()
    {
        // Unsubscribes before the fields are disposed, so a late readiness change cannot refresh
        // this instance.
        _userCountryProvider.IsReadyChanged -= OnUserCountryProviderIsReadyChanged;

        _phoneNumberField.Dispose();
        base.Dispose();
    }
}
