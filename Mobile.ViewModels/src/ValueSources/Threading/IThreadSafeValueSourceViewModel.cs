/*
 * Declares a disposable value-source view model that also raises ValueSourceInvalidated.
 */
using System;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public interface IThreadSafeValueSourceViewModel<T> : IValueSourceViewModel<T>, IDisposable
    {
        event Action ValueSourceInvalidated;
    }
}
