/*
 * Exposes the tutorial state machine's current state as a value, or null whenever any of a series
 * of conditions fails. CalculateValue checks build, platform, broker, onboarding, settings,
 * live-account and quick-trade conditions in order and stops at the first failure. The constructor
 * subscribes to the state machine and to two other value sources. Each of those handlers calls the
 * inherited Invalidate, so the value is worked out again by re-running every check. This class
 * does not itself listen for changes to the remaining conditions.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Settings;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(typeof(ITutorialCurrentStepValueSource))]
    public class TutorialCurrentStepValueSource : ValueSource<ITutorialState>, ITutorialCurrentStepValueSource
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        private readonly IBuildConfiguration _buildConfiguration;

        private readonly IFluidOnBoardingAvailabilityValueSource _fluidOnBoardingAvailabilityValueSource;

        private readonly ICIdGuiSettingsStorage _guiSettingsStorage;

        private readonly IHasLiveAccountValueSource _hasLiveAccountValueSource;

        private readonly IPlatformKindProvider _platformKindProvider;

        private readonly IQuickTradeService _quickTradeService;

        private readonly ITutorialStateMachine _tutorialStateMachine;

        public TutorialCurrentStepValueSource(IBrokerConfigurationRepository brokerConfigurationRepository,
            IBuildConfiguration buildConfiguration,
            IFluidOnBoardingAvailabilityValueSource fluidOnBoardingAvailabilityValueSource,
            ICIdGuiSettingsStorage guiSettingsStorage, IHasLiveAccountValueSource hasLiveAccountValueSource,
            IPlatformKindProvider platformKindProvider, IQuickTradeService quickTradeService,
            ITutorialStateMachine tutorialStateMachine)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _buildConfiguration = buildConfiguration;
            _fluidOnBoardingAvailabilityValueSource = fluidOnBoardingAvailabilityValueSource;
            _guiSettingsStorage = guiSettingsStorage;
            _hasLiveAccountValueSource = hasLiveAccountValueSource;
            _platformKindProvider = platformKindProvider;
            _quickTradeService = quickTradeService;
            _tutorialStateMachine = tutorialStateMachine;

            // These subscriptions are made once, at construction, so the value follows tutorial
            // progress and both account-related value sources from the moment the object exists.
            _tutorialStateMachine.StateChanged += OnTutorialStateChanged;
            _fluidOnBoardingAvailabilityValueSource.Invalidated += OnFluidOnBoardingAvailabilityValueSourceInvalidated;
            _hasLiveAccountValueSource.Invalidated += OnHasLiveAccountValueSourceInvalidated;
        }

        /// <summary>
        /// Every gate that fails returns null, which availability treats as "tutorial not offered".
        /// Only when all gates pass is the state machine's current state exposed.
        /// </summary>
        protected override ITutorialState CalculateValue()
        {
            // The checks run in a fixed order and the first failure ends the method. For example,
            // on a non-iOS build with ShowTutorial true, funds management enabled, onboarding true
            // and demo creation allowed, but a live-account value of false, the result is null at
            // the live-account check.
            if (!_buildConfiguration.ShowTutorial)
            {
                return null;
            }

            if (_platformKindProvider.IsIos)
            {
                return null;
            }

            if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled)
            {
                return null;
            }

            // Only an explicit true passes; any other value hides the tutorial.
            if (_fluidOnBoardingAvailabilityValueSource.Value != true)
            {
                return null;
            }

            // This condition is read fresh from the section on every recomputation.
            if (!_guiSettingsStorage.GetSection<CreateDemoAccountSettingsSection>().AllowCreationOfAdditionalDemoAccounts)
            {
                return null;
            }

            // As with onboarding, any live-account value other than true hides the tutorial.
            if (_hasLiveAccountValueSource.Value != true)
            {
                return null;
            }

            if (!_quickTradeService.IsQuickTradeEnabled)
            {
                return null;
            }

            // This is reached only when all seven checks pass. The state is returned as the
            // machine currently holds it.
            return _tutorialStateMachine.State;
        }

        /// <summary>
        /// Any state change recomputes the whole value, so the previous and new states are not
        /// needed here.
        /// </summary>
        private void OnTutorialStateChanged(ITutorialState previousState, ITutorialState newState)
        {
            // Invalidate leads to CalculateValue running again, which also re-reads every other
            // condition.
            Invalidate();
        }

        /// <summary>
        /// The fluid onboarding and live-account gates can change at runtime, so their invalidation
        /// recomputes the gates.
        /// </summary>
        private void OnFluidOnBoardingAvailabilityValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnHasLiveAccountValueSourceInvalidated()
        {
            // A change in live-account status re-runs every check, not only this one.
            Invalidate();
        }
    }
}
