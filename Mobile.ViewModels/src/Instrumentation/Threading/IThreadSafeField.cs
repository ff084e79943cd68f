/*
 * A disposable field with Get and Set and two change events. ValueChanged delivers the latest
 * value; Changed delivers nothing.
 */
using System;
using Mobile.ViewModels.Instrumentation.ChangesTracking;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public interface IThreadSafeField<TValue> : IChangedEventSource, IDisposable
    {
        TValue Get();
        void Set(TValue newValue, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null);
        event ThreadSafeFieldChangedCallback<TValue> ValueChanged;
    }
}
