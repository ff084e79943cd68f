/*
 * High, middle and low queue counts as display strings, with change notification; disposable.
 */
using System;
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    public interface IQueueSizeViewModel : INotifyPropertyChanged, IDisposable
    {
        string High { get; }
        string Middle { get; }
        string Low { get; }
    }
}
