/*
 * Declares the shared shape of add-indicator entries: a name, a long timestamp, a select command,
 * change notification and disposal.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorItemViewModelBase : INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        long TimeStamp { get; }
        IMobileCommand SelectCommand { get; }
    }
}
