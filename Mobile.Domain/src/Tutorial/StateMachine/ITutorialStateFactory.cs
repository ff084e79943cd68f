/*
 * Builds the tutorial state for a given step.
 */
namespace Mobile.Domain.Tutorial.StateMachine
{
    public interface ITutorialStateFactory
    {
        ITutorialState Create(TutorialStep tutorialStep);
    }
}
