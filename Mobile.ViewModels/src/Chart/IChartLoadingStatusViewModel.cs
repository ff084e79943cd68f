/*
 * Observable, disposable flag telling the view whether the chart is loading.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart
{
    public interface IChartLoadingStatusViewModel : IDisposable, INotifyPropertyChanged
    {
        bool IsLoading { get; }
    }
}
