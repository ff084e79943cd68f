/*
 * A tutorial state that produces its successor state asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine
{
    public interface ITutorialStateWithMoveToNext : ITutorialState, IDisposable
    {
        Task<ITutorialState> MoveToNextStep();
    }
}
