/*
 * Represents the tutorial step that asks the user to activate the account and top up the balance.
 * It shows a fixed localized text, offers a button and reports a percentage progress increase.
 * Advancing goes through MoveToNextStep, which builds the HowToActivateAccount state from the
 * factory instead of asking a state machine to move.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.FromTestUtils, typeof(IActivateAccountAndTopUpTutorialState))]
    public class ActivateAccountAndTopUpTutorialState : TutorialStateBase, IActivateAccountAndTopUpTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public ActivateAccountAndTopUpTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.ActivateAccountAndTopUp)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        #region Tutorial properties

        public override string Id => "16b";
        
        public override bool HasButton => true;
        
        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => 25.0;

        #endregion
        
        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_BeforeYouCanStartTradingLiveYouWillHaveToActivateYourAccountAndTopUpYourBalanceLetsSeeHowItWorks);
        }

        public Task<ITutorialState> MoveToNextStep()
        {
            // The factory call runs synchronously, and its result is handed back as an already
            // produced Task of ITutorialState, so callers can await it the same way as states that
            // decide asynchronously.
            return _tutorialStateFactory.Create(TutorialStep.HowToActivateAccount).ToTaskWithParameter<ITutorialState>();
        }
    }
}
