/*
 * Defines a tutorial step that shows localized top-up text and offers a button. It reports
 * progress as a percentage, not an absolute value. The next step comes from the injected state
 * factory rather than the state machine, so this state subscribes to no events and overrides no
 * Dispose.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// A button-driven step: Next always leads to the live top-up summary.
    /// </summary>
    [Export(InstanceKind.PerGraph, typeof(ITopUpTheBalanceTutorialState))]
    public class TopUpTheBalanceTutorialState : TutorialStateBase, ITopUpTheBalanceTutorialState
    {
        /// <summary>
        /// Used only to build the next state; the class keeps no other data.
        /// </summary>
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public TopUpTheBalanceTutorialState(ITutorialStateFactory tutorialStateFactory) : base(TutorialStep.TopUpTheBalance)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        #region Properties

        public override string Id => "16c";
        public override bool HasButton => true;
        /// <summary>
        /// Null because this step moves the bar by the percent value below instead.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => null;
        /// <summary>
        /// Percent-based, like the other live-account steps.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 25;

        #endregion

        #region Methods

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_ToStartTradingLiveYouNeedToTopUpTheBalanceOfYourLiveAccountLetsSeeHowItWorks);
        }

        /// <summary>
        /// Ignores any account or KYC data, so the next step is always LiveTopUpSummary.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep()
        {
            // Wrapped in a Task only to match the asynchronous MoveToNextStep shape.
            return _tutorialStateFactory.Create(TutorialStep.LiveTopUpSummary).ToTaskWithParameter<ITutorialState>();
        }

        #endregion
    }
}
