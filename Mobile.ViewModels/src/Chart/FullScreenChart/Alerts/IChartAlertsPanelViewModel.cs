/*
 * Bindable alert panel state: whether the panel shows, the current title and icon, and a command
 * that hides it.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    public interface IChartAlertsPanelViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsVisible { get; }

        string Title { get; }

        ChartAlertMessageIcon Icon { get; }

        IMobileCommand HideAlertCommand { get; }
    }
}
