/*
 * Decides which onboarding ribbon, if any, to show by running a fixed ladder of checks over many
 * inputs and returning the first state that applies. The constructor routes each input's change
 * signal to Invalidate, and Dispose removes the same subscriptions before the base cleanup, so any
 * moving input leads to a new calculation. CalculateValueInternal checks these in order: the
 * screen gate, the Apple hidden email, the OAuth branch, ribbon visibility, a profile ribbon rule,
 * readiness of settings and account data, and feature switches. It then maps the KYC profile
 * status, using account type and balance where needed.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using System;
    using System.ComponentModel;
    using Core.Container.Attributes;
    using Core.Tools.Application.Instrumentation.Log;
    using global::Mobile.Domain.Account;
    using global::Mobile.Domain.Application.Configuration;
    using global::Mobile.Domain.CId.Authentication;
    using global::Mobile.Domain.Connection;
    using global::Mobile.Domain.Extensions;
    using global::Mobile.Domain.GuiSettings;
    using global::Mobile.Domain.Listeners;
    using global::Mobile.Domain.ProfileManagement;
    using global::Mobile.Domain.ProfileManagement.Enums;
    using Mobile.Domain.Repositories;
    using global::Mobile.Domain.ValueSources;
    using global::Mobile.ViewModels.Services.AppleHiddenEmail;

    [Export(InstanceKind.Isolated, typeof(IFluidOnBoardingRibbonStateValueSource))]
    public sealed class FluidOnBoardingRibbonStateValueSource : ValueSourcePerDependency<FluidOnboardingRibbonState>,
        IFluidOnBoardingRibbonStateValueSource,
        IUpdatedEventListener
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FluidOnBoardingRibbonStateValueSource));
        
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IAppleHiddenEmailValueSource _appleHiddenEmailValueSource;
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// When false, the first screen gate is skipped, but the profile ribbon rule check further
        /// down still reads the screen value.
        /// </summary>
        private readonly bool _checkCurrentScreen;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly ICurrentAccountRibbonVisibilityValueSource _currentAccountRibbonVisibilityValueSource;
        private readonly IFluidOnboardingShowOnCurrentScreenValueSource _fluidOnboardingShowOnCurrentScreenValueSource;
        private readonly ICIdGuiSettingsStorage _guiSettingsStorage;
        private readonly IKycSettingsProvider _kycSettingsProvider;
        private readonly IOAuthFluidOnBoardingRepository _oAuthFluidOnBoardingRepository;
        private readonly IGuiSettings<Core.GuiSettings.Model.ProfileManagementSettingsSection> _profileManagementSettings;
        private readonly IProfileStatusValueSource _profileStatusValueSource;
        /// <summary>
        /// Taken once from the repository at construction, and the update listener is added to and
        /// removed from this same instance.
        /// </summary>
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        /// <summary>
        /// checkCurrentScreen turns on the current-screen gate. Every input the calculation reads
        /// invalidates the value when it changes.
        /// </summary>
        public FluidOnBoardingRibbonStateValueSource(bool checkCurrentScreen,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            IAppleHiddenEmailValueSource appleHiddenEmailValueSource,
            IBuildConfiguration buildConfiguration,
            ICIdMainConnectionManager cIdMainConnectionManager,
            ICurrentAccountRibbonVisibilityValueSource currentAccountRibbonVisibilityValueSource,
            IFluidOnboardingShowOnCurrentScreenValueSource fluidOnboardingShowOnCurrentScreenValueSource,
            ICIdGuiSettingsStorage guiSettingsStorage,
            IKycSettingsProvider kycSettingsProvider,
            IOAuthFluidOnBoardingRepository oAuthFluidOnBoardingRepository,
            IGuiSettings<Core.GuiSettings.Model.ProfileManagementSettingsSection> profileManagementSettings,
            IProfileStatusValueSource profileStatusValueSource,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _checkCurrentScreen = checkCurrentScreen;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _appleHiddenEmailValueSource = appleHiddenEmailValueSource;
            _buildConfiguration = buildConfiguration;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _currentAccountRibbonVisibilityValueSource = currentAccountRibbonVisibilityValueSource;
            _fluidOnboardingShowOnCurrentScreenValueSource = fluidOnboardingShowOnCurrentScreenValueSource;
            _guiSettingsStorage = guiSettingsStorage;
            _kycSettingsProvider = kycSettingsProvider;
            _oAuthFluidOnBoardingRepository = oAuthFluidOnBoardingRepository;
            _profileManagementSettings = profileManagementSettings;
            _profileStatusValueSource = profileStatusValueSource;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;

            _appleHiddenEmailValueSource.Invalidated += Invalidate;
            _currentAccountRibbonVisibilityValueSource.Invalidated += Invalidate;
            _fluidOnboardingShowOnCurrentScreenValueSource.Invalidated += Invalidate;
            _profileStatusValueSource.Invalidated += Invalidate;
            _oAuthFluidOnBoardingRepository.Changed += Invalidate;
            _cIdMainConnectionManager.LoggedIn += Invalidate;
            _cIdMainConnectionManager.ProfileUpdated += Invalidate;
            _guiSettingsStorage.IsReadyChanged += Invalidate;
            _kycSettingsProvider.IsReadyChanged += Invalidate;
            _profileManagementSettings.IsReadyChanged += Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged += Invalidate;
            // This input offers a listener registration instead of an event, which is why the
            // class implements IUpdatedEventListener.
            _tradingAccountInfo.UpdatedEvent.AddListener(this);
        }

        /// <summary>
        /// Undoes each constructor subscription so that a disposed instance no longer reacts to any
        /// input, and runs the base cleanup last.
        /// </summary>
        public override void Dispose()
        {
            _appleHiddenEmailValueSource.Invalidated -= Invalidate;
            _currentAccountRibbonVisibilityValueSource.Invalidated -= Invalidate;
            _fluidOnboardingShowOnCurrentScreenValueSource.Invalidated -= Invalidate;
            _profileStatusValueSource.Invalidated -= Invalidate;
            _oAuthFluidOnBoardingRepository.Changed -= Invalidate;
            _cIdMainConnectionManager.LoggedIn -= Invalidate;
            _cIdMainConnectionManager.ProfileUpdated -= Invalidate;
            _guiSettingsStorage.IsReadyChanged -= Invalidate;
            _kycSettingsProvider.IsReadyChanged -= Invalidate;
            _profileManagementSettings.IsReadyChanged -= Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged -= Invalidate;
            _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
            base.Dispose();
        }

        /// <summary>
        /// Callback from the trading account info's update event. The last status branch reads that
        /// object's type and balance.
        /// </summary>
        public void OnUpdated()
        {
            Invalidate();
        }

        /// <summary>
        /// Adapter that lets the LoggedIn event, which carries arguments, share the parameterless
        /// Invalidate. The arguments are ignored.
        /// </summary>
        private void Invalidate(CIdLoggedInEventArgs obj)
        {
            Invalidate();
        }

        protected override FluidOnboardingRibbonState CalculateValue()
        {
            return CalculateValueInternal();
        }

        private FluidOnboardingRibbonState CalculateValueInternal()
        {
            _logger.Debug(nameof(CalculateValueInternal));

            // With the gate on, a screen without ribbon support yields None before any other input
            // is consulted.
            if (_checkCurrentScreen && !_fluidOnboardingShowOnCurrentScreenValueSource.Value)
            {
                _logger.Debug("Current screen is not supported");
                return FluidOnboardingRibbonState.None;
            }
            
            // The hidden email issue outranks every other ribbon, the OAuth one included.
            if (_appleHiddenEmailValueSource.Value)
            {
                return FluidOnboardingRibbonState.RibbonAppleHiddenAccountUsedIssue;
            }

            // With broker OAuth on, the result depends only on the OAuth repository. A ready
            // repository with a rule gives the rule ribbon, anything else gives None, and none of
            // the KYC checks below run.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                if (_oAuthFluidOnBoardingRepository is {IsReady: true, Rule: not null})
                {
                    return FluidOnboardingRibbonState.RibbonRuleFromProtoCIDGetInAppRibbonRes;
                }
                
                return FluidOnboardingRibbonState.None;
            }

            if (!_currentAccountRibbonVisibilityValueSource.Value)
            {
                return FluidOnboardingRibbonState.None;
            }

            // A ribbon rule on the logged-in user's profile wins over the status-based ribbons,
            // but only while the current screen supports ribbons. With no logged-in user the
            // expression is null and the check falls through.
            if (_cIdMainConnectionManager.LoggedInUser?.CIdUserProfileRibbonRule is not null &&
                _fluidOnboardingShowOnCurrentScreenValueSource.Value)
            {
                return FluidOnboardingRibbonState.RibbonRuleFromUserProfile;
            }

            // Until both settings sources and the account repository are ready, no ribbon is
            // shown, so none is ever built from partial data.
            if (_kycSettingsProvider.IsNotReady() || _profileManagementSettings.IsNotReady())
            {
                return FluidOnboardingRibbonState.None;
            }

            if (!_tradingAccountInfoRepository.IsReady)
            {
                return FluidOnboardingRibbonState.None;
            }

            if (!_profileManagementSettings.Section.IsEnabled || !_profileManagementSettings.Section.IsFluidOnboardingEnabled)
            {
                return FluidOnboardingRibbonState.None;
            }

            // A missing per-country KYC section also yields None, because the status mapping below
            // needs its deposit switch.
            var kycPerCountrySettings = _kycSettingsProvider.Settings?.KycPerCountrySettingsSection;
            if (kycPerCountrySettings == null)
            {
                return FluidOnboardingRibbonState.None;
            }
            
            // Read before the status switch, although only the real account branch uses it.
            var allowCreationSeveralLiveAccounts = _guiSettingsStorage
                .GetSection<Core.GuiSettings.Model.AccountCreation.CreateLiveAccountSettingsSection>()
                .AllowCreationOfAdditionalLiveAccounts;

            // Example: status RegistrationSubmitted with deposit-when-submitted enabled, on a demo
            // account with balance 0, gives ActivateAccountKycAttention. The same case with
            // balance 50 gives None. On a real account it gives ActivateAccount only when
            // additional live accounts are allowed.
            switch (_profileStatusValueSource.Value)
            {
                // A null status means the KYC profile is not ready yet.
                case null:
                    return FluidOnboardingRibbonState.None;
                case Status.Registered:
                // The when guards split RegistrationSubmitted: with deposits on submission
                // disabled, it is treated like an unfinished registration.
                case Status.RegistrationSubmitted when !kycPerCountrySettings.IsDepositWhenStatusSubmittedEnabled:
                case Status.DocumentsRequired:
                    return FluidOnboardingRibbonState.ActivateAccount;
                case Status.Unsatisfactory:
                    return FluidOnboardingRibbonState.ActivateAccountKycAttention;
                case Status.RegistrationSubmitted when kycPerCountrySettings.IsDepositWhenStatusSubmittedEnabled:
                case Status.RestrictedFinancialCategorization:
                    // Any account type other than real or demo throws.
                    return _tradingAccountInfo.Type switch
                    {
                        EnvironmentType.Real => allowCreationSeveralLiveAccounts
                            ? FluidOnboardingRibbonState.ActivateAccount
                            : FluidOnboardingRibbonState.None,
                        EnvironmentType.Demo => _tradingAccountInfo.Balance > decimal.Zero
                            ? FluidOnboardingRibbonState.None
                            : FluidOnboardingRibbonState.ActivateAccountKycAttention,
                        _ => throw new InvalidEnumArgumentException()
                    };
                // A status without a case here throws, so each new status must be mapped
                // explicitly.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
