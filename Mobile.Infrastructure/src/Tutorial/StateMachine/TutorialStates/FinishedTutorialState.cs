/*
 * Terminal tutorial state for TutorialStep.Finish; it takes no dependencies, adds no text and sets
 * both the absolute and the percent progress-bar increases to null.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(IFinishedTutorialState))]
    public class FinishedTutorialState : TutorialStateBase, IFinishedTutorialState
    {
        public FinishedTutorialState() : base(TutorialStep.Finish)
        {
        }

        public override int? AbsoluteProgressBarValueIncrease => null;
        public override double? PercentProgressBarValueIncrease => null;
    }
}
