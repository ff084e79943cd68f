using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// Read-only copy of a view model collection that changes and notifies on the UI thread only.
    /// </summary>
    public interface IUIThreadCollection<out T> : IReadOnlyList<T>, INotifyCollectionChanged, IDisposable
    {
    }
}
