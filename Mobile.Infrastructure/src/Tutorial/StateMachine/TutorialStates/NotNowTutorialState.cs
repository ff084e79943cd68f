/*
 * Tutorial state built on TutorialStep.MainScreenPopup whose construction resets the persisted
 * step count; it hides the progress bar and gives no increases.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [ExportAttribute(InstanceKind.SingleInstancePerContainer, typeof(INotNowTutorialState))]
    public class NotNowTutorialState : TutorialStateBase, INotNowTutorialState
    {
        public NotNowTutorialState(ITutorialPersistenceService tutorialPersistenceService) : base(TutorialStep.MainScreenPopup)
        {
            // Reset to its default each time the container constructs this state.
            tutorialPersistenceService.CountOfSteps = default;
        }

        public override bool HasProgressBar => false;
        public override int? AbsoluteProgressBarValueIncrease => null;
        public override double? PercentProgressBarValueIncrease => null;
    }
}
