/*
 * Empty marker interface extending ITutorialState to identify this state.
 */
namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    public interface IEnjoyTradingExperienceTutorialState : ITutorialState
    {
    }
}
