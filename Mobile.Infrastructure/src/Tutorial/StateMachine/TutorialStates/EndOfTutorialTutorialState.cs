/*
 * Represents the step that DepositOptions leads to. It shows a thank-you text, sets neither
 * progress increase, and offers a button labelled Finish. Its MoveToNextStep returns the End state
 * built by the factory, wrapped in a completed task, so no state machine reference is needed here.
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
    [Export(InstanceKind.FromTestUtils, typeof(IEndOfTutorialTutorialState))]
    public class EndOfTutorialTutorialState : TutorialStateBase, IEndOfTutorialTutorialState
    {
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public EndOfTutorialTutorialState(ITutorialStateFactory tutorialStateFactory) : base(TutorialStep
            .EndOfTutorial)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        #region Tutorial properties

        public override string Id => "20c";

        public override bool HasButton => true;

        /// <summary>
        /// The Finish label matches the fact that the next step returned below is End rather than
        /// another tutorial page.
        /// </summary>
        public override string ButtonName => MobileStrings.Finish;
        
        public override int? AbsoluteProgressBarValueIncrease => null;
        
        public override double? PercentProgressBarValueIncrease => null;

        #endregion

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings
                .Tutorial_ThisIsTheEndOfThisTutorialThankYouAndBestOfLuck);
        }

        public Task<ITutorialState> MoveToNextStep()
        {
            return _tutorialStateFactory.Create(TutorialStep.End).ToTaskWithParameter<ITutorialState>();
        }
    }
}
