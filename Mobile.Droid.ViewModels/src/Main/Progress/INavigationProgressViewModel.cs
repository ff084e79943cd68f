/*
 * Bindable flag for whether navigation is in progress; the view model is disposable.
 */
using System;
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public interface INavigationProgressViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsInProgress { get; }
    }
}
