/*
 * A value set through SetValue and exposed as separate main-thread and UI-thread copies. Each copy
 * has a plain change event and one that carries the old and new values.
 */
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using System;

namespace Mobile.Domain.Context
{
    public interface IThreadSafeContext<T>
    {
        event Action ChangedInMainThread;
        event Action ChangedInUiThread;
        event DidChangeValueDelegate<T> DidChangeValueInMainThread;
        event DidChangeValueDelegate<T> DidChangeValueInUIThread;
        void SetValue(T value);
        T MainThreadValue { get; }
        T UiThreadValue { get; }
    }
}
