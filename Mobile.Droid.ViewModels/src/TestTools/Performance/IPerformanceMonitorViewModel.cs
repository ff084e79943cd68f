/*
 * Test-tool panel combining main-thread and UI-thread dispatcher monitors with a sampling view,
 * plus a flag for whether the panel is visible.
 */
using System;
using System.ComponentModel;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public interface IPerformanceMonitorViewModel : INotifyPropertyChanged, IDisposable
    {
        IDispatcherMonitorViewModel MainThreadMonitorViewModel { get; }
        IDispatcherMonitorViewModel UIThreadMonitorViewModel { get; }
        ISamplingViewModel SamplingViewModel { get; }

        bool IsVisible { get; }
    }
}
