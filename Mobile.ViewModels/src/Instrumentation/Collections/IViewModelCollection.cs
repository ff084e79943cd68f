/*
 * Covariant, disposable view-model collection that offers both property-change notification and a
 * plain, argument-free Changed event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    public interface IViewModelCollection<out TViewModel> : INotifyPropertyChanged, ICollection,
        IEnumerable<TViewModel>, IDisposable
    {
        event Action Changed;
    }
}
