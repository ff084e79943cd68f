/*
 * IEvent that holds no state: add and remove calls are accepted and ignored, so nothing is ever
 * notified.
 */
using System;
using Core.Tools.Threading;

namespace Mobile.Domain.Application.Events
{
    [Serializable]
    public class VoidEvent<TListener> : IEvent<TListener>
    {
        public void AddListener(TListener listener, bool verifyListenerIsUnique = true)
        {
        }

        public void RemoveListener(TListener listener)
        {
        }
    }
}
