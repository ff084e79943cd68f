/*
 * Holds the current tutorial state, moves to the next step asynchronously or to a given step
 * directly, and raises StateChanged with two states.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine
{
    public interface ITutorialStateMachine
    {
        ITutorialState State { get; }
        Task MoveToNextStepAsync();
        void MoveTo(TutorialStep tutorialStep);
        event Action<ITutorialState, ITutorialState> StateChanged;
    }
}
