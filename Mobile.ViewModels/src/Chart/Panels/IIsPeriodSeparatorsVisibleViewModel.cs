/*
 * A bindable boolean with change notification that its holder must dispose.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IIsPeriodSeparatorsVisibleViewModel : INotifyPropertyChanged, IDisposable
    {
        bool Value { get; }
    }
}
