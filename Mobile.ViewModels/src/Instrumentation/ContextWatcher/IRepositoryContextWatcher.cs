/*
 * Watches a domain object's context; Context may be null, and ItemNotFound is a nullable event.
 */
using System;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;

namespace Mobile.ViewModels.Instrumentation.ContextWatcher
{
    public interface IRepositoryContextWatcher<T> : IDisposable where T : IDomainObjectWithId
    {
        IContext<T>? Context { get; }
        event Action? ItemNotFound;
    }
}
