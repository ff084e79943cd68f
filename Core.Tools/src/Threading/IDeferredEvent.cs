/*
 * Declares a disposable Raised event, with RaiseIfNeeded as its trigger.
 */
using System;

namespace Core.Tools.Threading
{
    public interface IDeferredEvent : IDisposable
    {
        event Action Raised;
        void RaiseIfNeeded();
    }
}
