/*
 * Marker interface that combines IViewModel and IDisposable for chart frame period items.
 */
using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodViewModelBase : IViewModel, IDisposable
    {
    }
}
