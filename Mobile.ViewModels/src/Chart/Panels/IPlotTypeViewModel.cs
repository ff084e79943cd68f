/*
 * Exposes the chart plot type with change notification and disposal.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Chart;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPlotTypeViewModel : INotifyPropertyChanged, IDisposable
    {
        ChartPlotType PlotType { get; }
    }
}
