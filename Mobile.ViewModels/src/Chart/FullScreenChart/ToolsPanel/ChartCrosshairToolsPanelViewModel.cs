/*
 * Exposes three commands and three bindable properties for the crosshair tools panel. The commands
 * never keep state locally: they write a new CrosshairState, or the selected panel, into the
 * thread-safe chart context. The context's main-thread change event and the measure service's
 * Updated event then raise property changes so that bindings re-read. Dispose removes both
 * subscriptions and disposes the three commands.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Switches the crosshair and its distance measure through the chart's crosshair context and
    /// shows the distances the shared measure service computed last.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IChartCrosshairToolsPanelViewModel))]
    public sealed class ChartCrosshairToolsPanelViewModel : ViewModel, IChartCrosshairToolsPanelViewModel
    {
        private readonly ICrosshairDistanceMeasureService _crosshairDistanceMeasureService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ChartCrosshairToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext,
                                                 ICrosshairDistanceMeasureService crosshairDistanceMeasureService,
                                                 IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _crosshairDistanceMeasureService = crosshairDistanceMeasureService;

            TurnOffCommand = mobileRelayCommandFactory.Create(TurnOff);
            // Both measure commands keep the primary crosshair as it currently is and change only
            // the measure flag. Turning the measure off therefore leaves the crosshair shown if it
            // was on.
            TurnOnDistanceMeasureCommand = mobileRelayCommandFactory.Create(() => SetCrosshairState(CrosshairState.IsPrimaryTurnedOn, true));
            TurnOffDistanceMeasureCommand = mobileRelayCommandFactory.Create(() => SetCrosshairState(CrosshairState.IsPrimaryTurnedOn, false));

            _threadSafeChartContext.CrosshairContext.ChangedInMainThread += OnCrosshairChanged;
            _crosshairDistanceMeasureService.Updated += OnDistanceUpdated;
        }

        public IMobileCommand TurnOffCommand { get; }
        public IMobileCommand TurnOnDistanceMeasureCommand { get; }
        public IMobileCommand TurnOffDistanceMeasureCommand { get; }
        /// <summary>
        /// Derived from the context on every read, so there is no field to keep in sync.
        /// OnCrosshairChanged only tells bindings to read it again.
        /// </summary>
        public bool IsDistanceMeasureActive => CrosshairState.IsMeasureTurnedOn;
        /// <summary>
        /// These strings are whatever the measure service last produced. This class never formats
        /// or caches them.
        /// </summary>
        public string PeriodDistanceString => _crosshairDistanceMeasureService.DateTimeIndexDistance;
        public string PipsOrPointsString => _crosshairDistanceMeasureService.PriceDistance;

        private CrosshairState CrosshairState => _threadSafeChartContext.CrosshairContext.MainThreadValue;

        /// <summary>
        /// A whole new CrosshairState is built on each call, so both flags must always be passed,
        /// even when only one of them changes.
        /// </summary>
        private void SetCrosshairState(bool isPrimaryTurnedOn, bool isMeasureTurnedOn)
        {
            _threadSafeChartContext.CrosshairContext.SetValue(new CrosshairState(isPrimaryTurnedOn, isMeasureTurnedOn));
        }

        /// <summary>Both crosshairs go off and the crosshair panel with them (to None, which puts the chart back in its drag or zoom mode).</summary>
        private void TurnOff()
        {
            SetCrosshairState(false, false);
            _threadSafeChartContext.SelectedToolsPanelContext.SetValue(SelectedToolsPanel.None);
        }

        private void OnCrosshairChanged()
        {
            RaisePropertyChanged(nameof(IsDistanceMeasureActive));
        }

        private void OnDistanceUpdated()
        {
            RaisePropertyChanged(nameof(PeriodDistanceString));
            RaisePropertyChanged(nameof(PipsOrPointsString));
        }

        public void Dispose()
        {
            _threadSafeChartContext.CrosshairContext.ChangedInMainThread -= OnCrosshairChanged;
            _crosshairDistanceMeasureService.Updated -= OnDistanceUpdated;
            TurnOffCommand.Dispose();
            TurnOnDistanceMeasureCommand.Dispose();
            TurnOffDistanceMeasureCommand.Dispose();
        }
    }
}
