/*
 * Exposes the chart's current plot type to bindings by reading it from the shared thread-safe
 * chart context and raising PropertyChanged for PlotType whenever that context reports a change on
 * the UI thread. The subscription lasts until Dispose removes it.
 */
using System.ComponentModel;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Panels
{
    [Export(InstanceKind.SingleInstancePerResolve, "Chart", typeof(IPlotTypeViewModel))]
    public class PlotTypeViewModel : IPlotTypeViewModel
    {
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public PlotTypeViewModel(IThreadSafeChartContext threadSafeChartContext)
        {
            _threadSafeChartContext = threadSafeChartContext;
            // The context now holds a reference to this instance, so Dispose must be called to
            // release it.
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread += OnPlotTypeChanged;
        }

        public ChartPlotType PlotType => _threadSafeChartContext.ChartPlotTypeContext.UiThreadValue;

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPlotTypeChanged()
        {
            PropertyChanged.Raise(this, nameof(PlotType));
        }

        public void Dispose()
        {
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread -= OnPlotTypeChanged;
        }
    }
}
