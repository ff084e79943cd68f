namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    /// <summary>
    /// No tutorial step is active.
    /// </summary>
    public interface IEmptyTutorialState : ITutorialState
    {
    }
}
