/*
 * Coordinates the prime and measure crosshairs of one chart panel, both taken from the chart
 * context's crosshair tool model. It switches them on and off when the selected tools panel or the
 * crosshair state changes on the UI thread. It routes each touch to the measure crosshair while
 * measuring and to the prime one otherwise. Whenever either crosshair updates, it feeds both
 * prices and indices to the distance measure service. Its public events are forwarded to the two
 * panel view models, and Dispose undoes every subscription made in the constructor and disposes
 * both of them.
 */
using System;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public class CrosshairToolPanelViewModel : ViewModel, ICrosshairToolPanelViewModel
    {
        private readonly ICrosshairDistanceMeasureService _distanceMeasureService;
        private readonly ICrosshairModel _measureCrosshair;
        private readonly IPriceDistanceFormatter _priceDistanceFormatter;
        private readonly ICrosshairModel _primeCrosshair;
        private bool _isActive;
        private bool _isMeasureActive;

        public CrosshairToolPanelViewModel(
            IPanelContext panelContext, 
            ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
            ICrosshairDistanceMeasureService distanceMeasureService,
            IPriceDistanceFormatter priceDistanceFormatter)
        {
            PanelContext = panelContext;
            _distanceMeasureService = distanceMeasureService;
            _priceDistanceFormatter = priceDistanceFormatter;

            var crosshairToolModel = PanelContext.ChartContext.CrosshairToolModel;

            // These models come from the chart context, not the panel, and each carries the
            // PanelId it was last updated on. UpdateDistance depends on that id.
            _primeCrosshair = crosshairToolModel.Prime;
            _measureCrosshair = crosshairToolModel.Measure;
            
            PrimaryCrosshairPanelViewModel = crosshairPanelViewModelFactory.Create(_primeCrosshair, PanelContext);
            MeasureCrosshairPanelViewModel = crosshairPanelViewModelFactory.Create(_measureCrosshair, PanelContext);
            ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;

            SubscribeToCrosshairs();

            // Both context changes go to one handler, which rereads both values, so the order in
            // which they fire does not matter.
            PanelContext.ChartContext.ThreadSafeChartContext.CrosshairContext.ChangedInUiThread += ActivateOrDeactivate;
            PanelContext.ChartContext.ThreadSafeChartContext.SelectedToolsPanelContext.ChangedInUiThread += ActivateOrDeactivate;
        }

        public IPanelContext PanelContext { get; }
        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        public ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel { get; }
        public ICrosshairPanelViewModel MeasureCrosshairPanelViewModel { get; }


        /// <summary>
        /// There is no guard here: each call raises PropertyChanged for IsActive, while the panel
        /// view model ignores a repeated Activate.
        /// </summary>
        public void Activate()
        {
            IsActive = true;
            PrimaryCrosshairPanelViewModel.Activate();
        }

        public void Deactivate()
        {
            IsActive = false;
            PrimaryCrosshairPanelViewModel.Deactivate();

            // The measure crosshair is turned off before the models are deactivated directly, so
            // its panel view model still runs its own deactivation path.
            DeactivateMeasure();

            // Deactivating the models directly also covers a panel view model that was already
            // inactive and skipped its own model deactivation.
            _primeCrosshair.Deactivate();
            _measureCrosshair.Deactivate();
        }

        public void ActivateMeasure()
        {
            if (IsMeasureActive)
                return;
            IsMeasureActive = true;

            MeasureCrosshairPanelViewModel.Activate();
        }

        public void DeactivateMeasure()
        {
            if (!IsMeasureActive)
                return;
            IsMeasureActive = false;

            MeasureCrosshairPanelViewModel.Deactivate();
        }

        public bool IsActive
        {
            get => _isActive;
            private set
            {
                _isActive = value;
                RaisePropertyChanged(nameof(IsActive));
            }
        }

        public bool IsMeasureActive
        {
            get => _isMeasureActive;
            private set
            {
                _isMeasureActive = value;
                RaisePropertyChanged(nameof(IsMeasureActive));
            }
        }
        public event Action Activated
        {
            add => PrimaryCrosshairPanelViewModel.Activated += value;
            remove => PrimaryCrosshairPanelViewModel.Activated -= value;
        }

        public event Action Deactivated
        {
            add => PrimaryCrosshairPanelViewModel.Deactivated += value;
            remove => PrimaryCrosshairPanelViewModel.Deactivated -= value;
        }

        public event Action MeasureActivated
        {
            add => MeasureCrosshairPanelViewModel.Activated += value;
            remove => MeasureCrosshairPanelViewModel.Activated -= value;
        }

        public event Action MeasureDeactivated
        {
            add => MeasureCrosshairPanelViewModel.Deactivated += value;
            remove => MeasureCrosshairPanelViewModel.Deactivated -= value;
        }

        public void SetDesiredChartPoint(PixelCoordinates pixelCoordinates)
        {
            if (IsMeasureActive)
            {
                // While measuring, only the measure crosshair moves. The prime crosshair stays at
                // its last point as the other end of the distance.
                MeasureCrosshairPanelViewModel.SetDesiredChartPoint(pixelCoordinates);
                return;
            }

            PrimaryCrosshairPanelViewModel.SetDesiredChartPoint(pixelCoordinates);
        }

        private void ActivateOrDeactivate()
        {
            var selectedToolsPanel = PanelContext.ChartContext.ThreadSafeChartContext.SelectedToolsPanelContext.UiThreadValue;
            var crosshairState = PanelContext.ChartContext.ThreadSafeChartContext.CrosshairContext.UiThreadValue;

            // Any panel other than Crosshair turns everything off. Deactivate calls
            // DeactivateMeasure again, which its guard turns into a no-op.
            if (selectedToolsPanel != Mobile.ViewModels.Chart.FullScreenChart.SelectedToolsPanel.Crosshair)
            {
                DeactivateMeasure();
                Deactivate();
                return;
            }

            // With the Crosshair panel selected the prime crosshair is always on, and the measure
            // crosshair follows IsMeasureTurnedOn.
            Activate();
            if (crosshairState.IsMeasureTurnedOn)
            {
                ActivateMeasure();
                return;
            }

            DeactivateMeasure();
        }

        private void SubscribeToCrosshairs()
        {
            _measureCrosshair.Updated += UpdateDistance;
            _primeCrosshair.Updated += UpdateDistance;
        }

        private void UnsubscribeFromCrosshairs()
        {
            _measureCrosshair.Updated -= UpdateDistance;
            _primeCrosshair.Updated -= UpdateDistance;
        }

        private void UpdateDistance()
        {
            // Both crosshairs must last have been updated on this panel. Otherwise a point from
            // another panel would be mixed in, and the shown distance keeps its previous strings.
            if (_primeCrosshair.PanelId != PanelContext.PanelId || _measureCrosshair.PanelId != PanelContext.PanelId)
                return;
            
            var xIndexPrime = _primeCrosshair.XIndex;
            var xIndexMeasure = _measureCrosshair.XIndex;
            
            // The prime values are passed as the start and the measure values as the end. Because
            // the service takes absolute differences, swapping them would not change the result.
            _distanceMeasureService.UpdateIfNeeded(_primeCrosshair.Price, _measureCrosshair.Price, xIndexPrime, xIndexMeasure, _priceDistanceFormatter);
        }

        public void Dispose()
        {
            PanelContext.ChartContext.ThreadSafeChartContext.CrosshairContext.ChangedInUiThread -= ActivateOrDeactivate;
            PanelContext.ChartContext.ThreadSafeChartContext.SelectedToolsPanelContext.ChangedInUiThread -= ActivateOrDeactivate;

            UnsubscribeFromCrosshairs();
            PrimaryCrosshairPanelViewModel.Dispose();
            MeasureCrosshairPanelViewModel.Dispose();
        }
    }
}
