/*
 * Bindable loading value and maximum waiting time in milliseconds, the same values
 * IUIThreadSamplingMonitor exposes.
 */
using Core.Binding.Core;
using System;
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    public interface ISamplingViewModel : INotifyPropertyChanged, IDisposable
    {
        int Loading { get; }
        int MaxWaitingTimeInMilliseconds { get; }
    }
}
