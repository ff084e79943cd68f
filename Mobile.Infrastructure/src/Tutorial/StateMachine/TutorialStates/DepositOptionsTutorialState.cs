/*
 * Represents the step that points the user to the deposit options in the menu. It turns event
 * handling off, offers a button and reports a percentage progress increase of 100. Its
 * MoveToNextStep builds the EndOfTutorial state from the factory and hands it back as a completed
 * task, without touching a state machine, so the caller receives the new state directly.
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
    [Export(InstanceKind.FromTestUtils, typeof(IDepositOptionsTutorialState))]
    public class DepositOptionsTutorialState : TutorialStateBase, IDepositOptionsTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public DepositOptionsTutorialState(ITutorialStateFactory tutorialStateFactory
        ) : base(TutorialStep.DepositOptions)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        #region Tutorial properties

        public override string Id => "19c";

        public override bool HasButton => true;

        public override bool HandleEvents => false;

        public override int? AbsoluteProgressBarValueIncrease => null;

        public override double? PercentProgressBarValueIncrease => 100.0;

        #endregion

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_YouCanDoSoViaOneOfTheDepositOptionsFoundInMenuDeposit);
        }

        public Task<ITutorialState> MoveToNextStep()
        {
            return _tutorialStateFactory.Create(TutorialStep.EndOfTutorial).ToTaskWithParameter<ITutorialState>();
        }
    }
}
