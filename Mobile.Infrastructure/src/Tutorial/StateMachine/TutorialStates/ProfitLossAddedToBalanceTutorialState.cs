/*
 * Tutorial step shown after a position is closed, pointing out that the realized P/L has changed
 * the balance. Its text comes with an animation, a button and the balance line. Advancing from it
 * creates the WeCanOpenYetAnotherPosition step.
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
    [Export(InstanceKind.Transient, typeof(IProfitLossAddedToBalanceTutorialState))]
    public class ProfitLossAddedToBalanceTutorialState : TutorialStateBase, IProfitLossAddedToBalanceTutorialState
    {
        readonly ITutorialStateFactory _tutorialStateFactory;

        public ProfitLossAddedToBalanceTutorialState(ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.PositionClosedAndMoneyArrivedToBalance)
        {
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "14";

        public override bool HasButton => true;

        public override string? AnimationFileName => "profit_loss_added_to_balance.json";

        /// <summary>
        /// This step turns the balance line on because its text refers to the balance.
        /// </summary>
        public override bool ShowBalanceLine => true;

        public override int? AbsoluteProgressBarValueIncrease => 3;

        public override double? PercentProgressBarValueIncrease => null;

        public override bool HandleEvents => false;

        public override Task<string> GetText()
        {
            return Task.FromResult(MobileStrings.Tutorial_AsYouCanObserveRightHereYourRealizedPLHasBeenAddedToSubtractedFromYourBalance);
        }

        public Task<ITutorialState?> MoveToNextStep()
        {
            // Advancing always goes to WeCanOpenYetAnotherPosition, whatever the trade result was.
            // The synchronous factory result is converted to a task.
            return _tutorialStateFactory.Create(TutorialStep.WeCanOpenYetAnotherPosition).ToTaskWithParameter<ITutorialState?>();
        }
    }
}
