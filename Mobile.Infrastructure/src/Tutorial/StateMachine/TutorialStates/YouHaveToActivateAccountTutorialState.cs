/*
 * Defines a tutorial step that shows activation text, has a button and turns off event handling.
 * Its next step is fixed at KycPending and is built by the state factory. Unlike
 * SwitchToLiveByTappingHighlightedAreaTutorialState, it subscribes to nothing and overrides no
 * Dispose, so reaching it from that routing leaves no handler behind.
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
    /// The live-account routing states send Approved and Submitted profiles here. Its button leads
    /// on to KycPending.
    /// </summary>
    [Export(InstanceKind.PerGraph, typeof(IYouHaveToActivateAccountTutorialState))]
    public class YouHaveToActivateAccountTutorialState : TutorialStateBase, IYouHaveToActivateAccountTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public YouHaveToActivateAccountTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.YouHaveToActivateAccount)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        #region Properties

        public override string Id => "18b";
        public override bool HasButton => true;
        /// <summary>
        /// Returns false, while the switch-to-live step keeps the base value; this step moves on
        /// through its button and MoveToNextStep instead.
        /// </summary>
        public override bool HandleEvents => false;
        /// <summary>
        /// Null because the percent value below carries the progress for this step.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => null;
        /// <summary>
        /// The same 33 percent as the switch-to-live step.
        /// </summary>
        public override double? PercentProgressBarValueIncrease => 33;

        #endregion

        #region Methods

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_BeforeYouCanDepositAndStartTradingLiveYouWillHaveToActivateYourAccountYouCanDoSoByTappingActivateAccount);
        }

        /// <summary>
        /// Does not re-check the KYC status, so every call creates the KycPending state and wraps
        /// it in a Task.
        /// </summary>
        public Task<ITutorialState> MoveToNextStep()
        {
            return _tutorialStateFactory.Create(TutorialStep.KycPending).ToTaskWithParameter<ITutorialState>();
        }

        #endregion
    }
}
