/*
 * Main-thread and UI-thread views of one value with plain change events, but no old/new value
 * events.
 */
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using System;

namespace Mobile.Domain.Context
{
    public interface IThreadSafeNullableContext<T>
    {
        event Action ChangedInMainThread;
        event Action ChangedInUiThread;
        void SetValue(T value);
        T MainThreadValue { get; }
        T UiThreadValue { get; }
    }
}
