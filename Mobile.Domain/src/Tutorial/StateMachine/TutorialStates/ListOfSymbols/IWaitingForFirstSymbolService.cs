/*
 * Exposes a task with a boolean result while waiting for a first symbol; the service is
 * disposable.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols
{
    public interface IWaitingForFirstSymbolService : IDisposable
    {
        Task<bool> Task { get; }
    }
}
