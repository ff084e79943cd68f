/*
 * Listens to three value sources. The ribbon state decides which item view model exists, while the
 * on-screen and force-hide sources only affect visibility. A state change builds a new item from
 * the matching factory, announces the new item and visibility, and only then disposes the old one.
 * The item is the only object this class creates and disposes; the sources and factories are
 * injected and are only unsubscribed on Dispose. Call Dispose once the ribbon is dropped, or the
 * sources keep it reachable through their handlers.
 */
using System;
using Core.Container;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.AppleHiddenEmailForbidden;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.DepositNow;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.OAuthRibbonRule;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.ProfileRibbonRule;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items.SwitchToLiveAccount;

namespace Mobile.ViewModels.FluidOnBoardingRibbon
{
    /// <summary>
    /// Shows the ribbon item for the current onboarding state, rebuilt when the state changes; the
    /// ribbon is visible on screens that show it unless the user or the app hid it.
    /// </summary>
    public class FluidOnBoardingRibbonViewModel : ViewModel, IFluidOnBoardingRibbonViewModel
    {
        /// <summary>
        /// The three value sources are inputs this class subscribes to but never disposes.
        /// </summary>
        private readonly IFluidOnBoardingRibbonStateWithTutorialSupportValueSource _stateValueSource;
        private readonly IFluidOnboardingShowOnCurrentScreenValueSource _showOnCurrentScreenValueSource;
        private readonly IForceHideFluidOnboardingRibbonValueSource _forceHideValueSource;
        /// <summary>
        /// There is one factory per ribbon state, and each Create call yields a new item that this
        /// class then owns.
        /// </summary>
        private readonly IFactory<IFluidOnBoardingSwitchToLiveAccountViewModel> _switchToLiveAccountFactory;
        private readonly IFactory<IFluidOnBoardingActivateAccountViewModel> _activateAccountFactory;
        private readonly IFactory<IFluidOnBoardingActivateAccountKycAttentionViewModel> _activateAccountKycAttentionFactory;
        private readonly IFactory<IFluidOnBoardingDepositNowViewModel> _depositNowFactory;
        private readonly IFactory<IFluidOnBoardingProfileRibbonRuleViewModel> _profileRibbonRuleFactory;
        private readonly IFactory<IFluidOnBoardingOAuthRibbonRuleViewModel> _oAuthRibbonRuleFactory;
        private readonly IFactory<IAppleHiddenEmailViewModel> _appleHiddenEmailFactory;
        /// <summary>
        /// Last state for which an item was built. It starts as the enum's default value, so the
        /// constructor's first call compares against that.
        /// </summary>
        private FluidOnboardingRibbonState _state;

        public FluidOnBoardingRibbonViewModel(
            IFluidOnBoardingRibbonStateWithTutorialSupportValueSource stateValueSource,
            IFluidOnboardingShowOnCurrentScreenValueSource showOnCurrentScreenValueSource,
            IForceHideFluidOnboardingRibbonValueSource forceHideValueSource,
            IFactory<IFluidOnBoardingSwitchToLiveAccountViewModel> switchToLiveAccountFactory,
            IFactory<IFluidOnBoardingActivateAccountViewModel> activateAccountFactory,
            IFactory<IFluidOnBoardingActivateAccountKycAttentionViewModel> activateAccountKycAttentionFactory,
            IFactory<IFluidOnBoardingDepositNowViewModel> depositNowFactory,
            IFactory<IFluidOnBoardingProfileRibbonRuleViewModel> profileRibbonRuleFactory,
            IFactory<IFluidOnBoardingOAuthRibbonRuleViewModel> oAuthRibbonRuleFactory,
            IFactory<IAppleHiddenEmailViewModel> appleHiddenEmailFactory)
        {
            _stateValueSource = stateValueSource;
            _showOnCurrentScreenValueSource = showOnCurrentScreenValueSource;
            _forceHideValueSource = forceHideValueSource;
            _switchToLiveAccountFactory = switchToLiveAccountFactory;
            _activateAccountFactory = activateAccountFactory;
            _activateAccountKycAttentionFactory = activateAccountKycAttentionFactory;
            _depositNowFactory = depositNowFactory;
            _profileRibbonRuleFactory = profileRibbonRuleFactory;
            _oAuthRibbonRuleFactory = oAuthRibbonRuleFactory;
            _appleHiddenEmailFactory = appleHiddenEmailFactory;

            // Subscribing comes before the first read, so a change between the two cannot be
            // missed. The first call then builds the initial item.
            _stateValueSource.Invalidated += OnStateInvalidated;
            _showOnCurrentScreenValueSource.Invalidated += OnVisibilityInvalidated;
            _forceHideValueSource.Invalidated += OnVisibilityInvalidated;
            OnStateInvalidated();
        }

        /// <summary>
        /// Computed on each read, so screens only learn of changes through the property-change
        /// events the two handlers raise. A null item hides the ribbon whatever the other two
        /// sources say.
        /// </summary>
        public bool IsRibbonVisible => CurrentViewModel != null && _showOnCurrentScreenValueSource.Value && !_forceHideValueSource.Value;

        public IFluidOnBoardingItemViewModel? CurrentViewModel { get; private set; }

        private void OnStateInvalidated()
        {
            var state = _stateValueSource.Value;
            // Skips when the state is unchanged and either an item exists or the state is None. On
            // the first call, a state of DepositNow builds the deposit item even if it equals the
            // default, because no item exists yet; a repeated DepositNow is then skipped. A
            // repeated state that has no factory passes this check, rebuilds null, and raises the
            // events again.
            if (state == _state && (CurrentViewModel != null || state == FluidOnboardingRibbonState.None))
            {
                return;
            }

            _state = state;
            // The old item stays alive until both change events have been raised, so bindings
            // switch to the new item before the old one is disposed.
            var previous = CurrentViewModel;
            CurrentViewModel = CreateItem(state);
            RaisePropertyChanged(nameof(CurrentViewModel));
            RaisePropertyChanged(nameof(IsRibbonVisible));
            previous?.Dispose();
        }

        /// <summary>
        /// Visibility changes leave the item alone and only announce IsRibbonVisible again.
        /// </summary>
        private void OnVisibilityInvalidated()
        {
            RaisePropertyChanged(nameof(IsRibbonVisible));
        }

        /// <summary>
        /// Picks the factory for the state and builds a new item on each call. None and any state
        /// not listed give null, which hides the ribbon.
        /// </summary>
        private IFluidOnBoardingItemViewModel? CreateItem(FluidOnboardingRibbonState state)
        {
            switch (state)
            {
                case FluidOnboardingRibbonState.SwitchToLiveAccount:
                    return _switchToLiveAccountFactory.Create();
                case FluidOnboardingRibbonState.ActivateAccount:
                    return _activateAccountFactory.Create();
                case FluidOnboardingRibbonState.ActivateAccountKycAttention:
                    return _activateAccountKycAttentionFactory.Create();
                case FluidOnboardingRibbonState.DepositNow:
                    return _depositNowFactory.Create();
                case FluidOnboardingRibbonState.RibbonRuleFromUserProfile:
                    return _profileRibbonRuleFactory.Create();
                case FluidOnboardingRibbonState.RibbonRuleFromProtoCIDGetInAppRibbonRes:
                    return _oAuthRibbonRuleFactory.Create();
                case FluidOnboardingRibbonState.RibbonAppleHiddenAccountUsedIssue:
                    return _appleHiddenEmailFactory.Create();
                default:
                    return null;
            }
        }

        /// <summary>
        /// All three handlers are removed first, so no invalidation can build a new item after the
        /// current one is disposed. The injected sources themselves stay undisposed.
        /// </summary>
        public void Dispose()
        {
            _stateValueSource.Invalidated -= OnStateInvalidated;
            _showOnCurrentScreenValueSource.Invalidated -= OnVisibilityInvalidated;
            _forceHideValueSource.Invalidated -= OnVisibilityInvalidated;
            CurrentViewModel?.Dispose();
        }
    }
}
