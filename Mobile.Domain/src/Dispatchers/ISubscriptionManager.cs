/*
 * Keeps callback wrappers keyed by message type. Callers add or remove a wrapper per type, list
 * the wrappers for a type, and dispose the manager.
 */
using Core.Tools.Callbacks;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Dispatchers
{
    public interface ISubscriptionManager : IDisposable
    {
        void AddCallback(Type type, ICallbackWrapper callbackWrapper);

        void RemoveCallback(Type type, ICallbackWrapper callbackWrapper);

        IEnumerable<ICallbackWrapper> GetCallbacks(Type messageType);
    }
}
