/*
 * Observable, disposable view of the chart's zoom parameters and frame period for binding.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IChartContextViewModel : INotifyPropertyChanged, IDisposable
    {
        IZoomParameters ZoomParameters { get; }

        ChartFramePeriod ChartFramePeriod { get; }
    }
}
