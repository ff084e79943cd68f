/*
 * Monitors one dispatcher under a title, grouping its queue size and loading sub-view-models. It
 * raises property changes and is disposable.
 */
using Mobile.Droid.ViewModels.TestTools.Performance.Loading;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using System;
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public interface IDispatcherMonitorViewModel : INotifyPropertyChanged, IDisposable
    {
        IQueueSizeViewModel QueueSizeViewModel { get; }
        string Title { get; }
        ILoadingViewModel LoadingViewModel { get; }
    }
}
