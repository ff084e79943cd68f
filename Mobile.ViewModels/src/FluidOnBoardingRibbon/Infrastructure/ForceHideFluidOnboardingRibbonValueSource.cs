/*
 * Holds a flag that hides the switch-to-live ribbon after the user dismisses it. The user hide
 * event sets the flag. A change or an incoming proto event in the OAuth repository resets it, and
 * so does switching to an account with a different trader login. Each change calls Invalidate, so
 * readers get the new flag.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    using Core.Container.Attributes;
    using global::Mobile.Domain.Account;
    using global::Mobile.Domain.CId.Authentication;
    using global::Mobile.Domain.User;
    using global::Mobile.Domain.ValueSources;
    using global::Mobile.LocalizedStrings;

    [Export(InstanceKind.Single, typeof(IForceHideFluidOnboardingRibbonValueSource))]
    public sealed class ForceHideFluidOnboardingRibbonValueSource : ValueSource<bool>,
        IForceHideFluidOnboardingRibbonValueSource
    {
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly IUserForceHideFluidOnboardingEventSource _forceHideFluidOnboardingEventSource;
        private readonly IOAuthFluidOnBoardingRepository _oAuthFluidOnBoardingRepository;
        /// <summary>
        /// Login of the last seen account, used to tell a real account switch from a repeated
        /// notification. It is null when no account was present at construction.
        /// </summary>
        private long? _currentUserLogin;
        private bool _isForceHideSwitchToLiveRibbon;

        public ForceHideFluidOnboardingRibbonValueSource(
            IUserForceHideFluidOnboardingEventSource forceHideFluidOnboardingEventSource,
            IOAuthFluidOnBoardingRepository oAuthFluidOnBoardingRepository,
            ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _oAuthFluidOnBoardingRepository = oAuthFluidOnBoardingRepository;
            _forceHideFluidOnboardingEventSource = forceHideFluidOnboardingEventSource;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _currentUserLogin = _currentTraderAccountProvider.CurrentTraderAccount?.TraderLogin;

            _currentTraderAccountProvider.CurrentTraderAccountChanged += CurrentTraderAccountProviderOnCurrentTraderAccountChanged;
            _forceHideFluidOnboardingEventSource.UserHideSwitchToLiveRibbon += ForceHideFluidOnboardingEventSourceOnUserHideFluidOnboarding;
            _oAuthFluidOnBoardingRepository.Changed += Enable;
            _oAuthFluidOnBoardingRepository.ProtoEventReceived += Enable;
        }

        /// <summary>
        /// Shared reset for both OAuth repository signals, so new OAuth data brings a dismissed
        /// ribbon back.
        /// </summary>
        private void Enable()
        {
            _isForceHideSwitchToLiveRibbon = false;
            Invalidate();
        }

        private void CurrentTraderAccountProviderOnCurrentTraderAccountChanged()
        {
            // A change to no account is ignored and keeps the flag, and the same login does not
            // reset it either. Example: after hiding on login 100, switching to 200 clears the
            // flag, while a notification that still reports 100 does nothing.
            if (_currentTraderAccountProvider.CurrentTraderAccount != null && _currentUserLogin != _currentTraderAccountProvider.CurrentTraderAccount.TraderLogin)
            {
                _currentUserLogin = _currentTraderAccountProvider.CurrentTraderAccount.TraderLogin;
                _isForceHideSwitchToLiveRibbon = false;
                
                Invalidate();
            }
        }

        private void ForceHideFluidOnboardingEventSourceOnUserHideFluidOnboarding()
        {
            _isForceHideSwitchToLiveRibbon = true;
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            return _isForceHideSwitchToLiveRibbon;
        }

        /// <summary>
        /// Removes the four subscriptions made in the constructor.
        /// </summary>
        public void Dispose()
        {
            _forceHideFluidOnboardingEventSource.UserHideSwitchToLiveRibbon -= ForceHideFluidOnboardingEventSourceOnUserHideFluidOnboarding;
            _currentTraderAccountProvider.CurrentTraderAccountChanged -= CurrentTraderAccountProviderOnCurrentTraderAccountChanged;
            _oAuthFluidOnBoardingRepository.Changed -= Enable;
            _oAuthFluidOnBoardingRepository.ProtoEventReceived -= Enable;
        }
    }
}
