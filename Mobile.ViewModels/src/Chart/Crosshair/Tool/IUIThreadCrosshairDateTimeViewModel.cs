/*
 * Observable, disposable holder of the crosshair's date and time, which is nullable.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface IUIThreadCrosshairDateTimeViewModel : INotifyPropertyChanged, IDisposable
    {
        DateTime? DateTime { get; }
    }
}
