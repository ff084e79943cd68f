/*
 * Exposes the chart frame period held by a shared context as a bindable property, and raises a
 * ChartFramePeriod change notification whenever the context reports an update on the main thread.
 * Dispose detaches that handler; until it is called, the context's event keeps this view model
 * reachable.
 */
using Core.Container.Attributes;
using Core.Tools;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Base;


namespace Mobile.ViewModels.Chart.Settings
{
    [Export(InstanceKind.Profile, "Chart", typeof (IChartFramePeriodViewModel))]
    public class FavoriteChartFramePeriodViewModel : ViewModel, IChartFramePeriodViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;

        public FavoriteChartFramePeriodViewModel(IChartFramePeriodContext chartFramePeriodContext)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodChanged;
        }

        public ChartFramePeriod ChartFramePeriod => _chartFramePeriodContext.ChartFramePeriod;

        private void OnChartFramePeriodChanged()
        {
            RaisePropertyChanged("ChartFramePeriod");
        }

        public void Dispose()
        {
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodChanged;
        }
    }
}
