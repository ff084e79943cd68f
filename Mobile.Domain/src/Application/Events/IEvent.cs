/*
 * Subscription side of an event: adding a listener, with an optional duplicate check, and removing
 * one.
 */
using Core.Tools.Extensions;
using JetBrains.Annotations;

namespace Mobile.Domain.Application.Events
{
    public interface IEvent<T>
    {
        void AddListener(T listener, bool verifyListenerIsUnique = true);

        void RemoveListener(T listener);
    }
}
