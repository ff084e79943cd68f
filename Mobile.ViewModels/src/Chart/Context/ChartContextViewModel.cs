/*
 * Turns chart-context change notifications into property-change notifications for bindings. It
 * registers itself as a zoom and date-time listener and hooks the frame-period event in its
 * constructor, and releases all three in Dispose.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Core.Container.Attributes;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Context
{
    [Export(
        InstanceKind.ViewModelInstance,
        "Chart",
        typeof(IChartContextViewModel))]
    public class ChartContextViewModel : ViewModel,
        IChartContextViewModel, INotifyPropertyChanged, IZoomParametersChangedListener, IDateTimeTransformationChangedListener
    {
        private readonly IChartContext _chartContext;

        public ChartContextViewModel(IChartContext chartContext)
        {
            _chartContext = chartContext;

            // The context holds a reference to this view model from here on, so Dispose must be
            // called to release it.
            _chartContext.ZoomParametersChangedEvent.AddListener(this);
            _chartContext.DateTimeTransformationChangedEvent.AddListener(this);

            _chartContext.ChartFramePeriodContext.UpdatedInUIThread += OnChartFramePeriodUpdated;
        }

        public IZoomParameters ZoomParameters => _chartContext.ZoomParameters;

        public ChartFramePeriod ChartFramePeriod => _chartContext.ChartFramePeriodContext.ChartFramePeriod;

        public void OnDateTimeTransformationChanged()
        {
            // Raised with a literal name rather than nameof, so renaming the bound property will
            // not update this string.
            RaisePropertyChanged("DateTimeTransformation");
        }

        public void OnZoomParametersChanged()
        {
            RaisePropertyChanged(nameof(IChartContextViewModel.ZoomParameters));
        }

        private void OnChartFramePeriodUpdated()
        {
            RaisePropertyChanged(nameof(IChartContextViewModel.ChartFramePeriod));
        }

        /// <summary>
        /// Removes exactly the three subscriptions made in the constructor.
        /// </summary>
        public void Dispose()
        {
            _chartContext.ZoomParametersChangedEvent.RemoveListener(this);
            _chartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            _chartContext.ChartFramePeriodContext.UpdatedInUIThread -= OnChartFramePeriodUpdated;
        }
    }
}
