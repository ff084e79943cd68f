/*
 * Builds tutorial step view models from state machine states: a dedicated method covers the start
 * state and a general method covers any state.
 */
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
    public interface ITutorialStepViewModelFactory
    {
        IStartStepViewModel CreateStartStepViewModel(IStartTutorialState startTutorialState);
        ITutorialStepViewModel Create(ITutorialState tutorialState);
    }
}
