/*
 * Top-level chart view model holding the chart context, the panel collection, the size provider
 * and colors, plus Initialized and invalid-data flags for the view; it raises property changes and
 * is disposable.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    public interface IChartViewModel : IViewModel, INotifyPropertyChanged, System.IDisposable
    {
        IChartContext ChartContext { get; }

        IPanelsCollectionViewModel PanelsCollectionViewModel { get; }

        ISizeProvider SizeProvider { get; }

        bool Initialized { get; }

        IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        bool HasInvalidDataError { get; }
    }
}
