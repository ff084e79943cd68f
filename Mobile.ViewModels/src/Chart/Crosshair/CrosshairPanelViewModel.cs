/*
 * Drives one crosshair inside a single chart panel. It turns a touch position into a date-time and
 * a price, snaps the price through the magnetic calculation service, and writes the result into
 * the crosshair model under this panel's id. SetDesiredChartPoint does nothing until Activate has
 * run. Activate builds a fresh price line view model over the price value source, and Deactivate
 * clears the model and disposes that line. The price value source and the date-time view model are
 * built once in the constructor and are released only in Dispose.
 */
using System;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Geometry;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Magnetic;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;
using Core.Container;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.Crosshair
{
    public sealed class CrosshairPanelViewModel : ViewModel, ICrosshairPanelViewModel
    {
        private readonly ICrosshairModel _crosshairModel;
        private readonly IMagneticChartPriceCalculationService _magneticChartPriceCalculationService;
        private readonly IPanelContext _panelContext;
        private readonly IUIThreadPriceLineViewModelFactory _priceLineViewModelFactory;
        /// <summary>
        /// Created once per instance and shared by every price line that Activate builds, so
        /// Deactivate leaves it alone and only Dispose releases it.
        /// </summary>
        private readonly IDisposableValueSource<double?> _priceValueSource;
        private bool _isActive;
        private IUIThreadPriceLineViewModel _iuiThreadPriceLineViewModel;

        public CrosshairPanelViewModel(ICrosshairModel crosshairModel,
            IPanelContext panelContext,
            IUIThreadPriceLineViewModelFactory priceLineViewModelFactory,
            IFactory<IPanelContext, IMagneticChartPriceCalculationService> magneticChartPriceCalculationServiceFactory,
            ICrosshairPriceValueSourceFactory priceValueSourceFactory,
            IFactory<ICrosshairModel, IDateTimeTransformationCalculator, IUIThreadCrosshairDateTimeViewModel> uiThreadCrosshairDateTimeViewModelFactory)
        {
            _crosshairModel = crosshairModel;
            _panelContext = panelContext;
            ChartContext = _panelContext.ChartContext;
            _priceLineViewModelFactory = priceLineViewModelFactory;
            _priceValueSource = priceValueSourceFactory.Create(_crosshairModel, _panelContext);
            _magneticChartPriceCalculationService = magneticChartPriceCalculationServiceFactory.Create(panelContext);
            DateTimeViewModel = uiThreadCrosshairDateTimeViewModelFactory.Create(_crosshairModel, ChartContext.DateTimeTransformationCalculator);
            ColorsViewModel = ChartContext.ColorsViewModel;
        }
        
        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        public IUIThreadCrosshairDateTimeViewModel DateTimeViewModel { get; }
        public ChartPoint? ChartPoint { get; private set; }
        public PixelCoordinates? PixelCoordinates { get; private set; }

        public IUIThreadPriceLineViewModel UIThreadPriceLineViewModel
        {
            get => _iuiThreadPriceLineViewModel;
            private set
            {
                _iuiThreadPriceLineViewModel = value;
                RaisePropertyChanged(nameof(UIThreadPriceLineViewModel));
            }
        }

        public bool IsActive
        {
            get => _isActive;
            private set
            {
                // The equality guard means PropertyChanged fires only on a real change, so
                // repeated Activate or Deactivate calls stay silent.
                if (_isActive == value) return;
                _isActive = value;
                RaisePropertyChanged(nameof(IsActive));
            }
        }

        public IChartContext ChartContext { get; }

        public void SetDesiredChartPoint(PixelCoordinates pixelCoordinates)
        {
            if (!IsActive)
                return;

            var chartPoint = _panelContext.GetChartPoint(pixelCoordinates);
            var price = _magneticChartPriceCalculationService.Calculate(chartPoint, _panelContext.YTransformation);
            // A date-time with no index ends the call early. The crosshair model, PixelCoordinates
            // and ChartPoint then all keep their previous values.
            var dateTimeIndex = ChartContext.DateTimeTransformationCalculator.GetIndexOrNullByDateTime(chartPoint.DateTime);
            if (!dateTimeIndex.HasValue)
                return;

            // The model is updated first, and the local properties follow, which keeps them in
            // line with what the model last accepted.
            _crosshairModel.Update(dateTimeIndex.Value, price, _panelContext.PanelId);
            PixelCoordinates = pixelCoordinates;
            // This keeps the touched date-time but stores the magnetic price, so the price can
            // differ from the raw price under the finger.
            ChartPoint = new ChartPoint(chartPoint.DateTime, price);
        }

        public event Action Deactivated;

        public void Activate()
        {
            if (IsActive)
                return;
            // A new price line is created on every activation and replaces the reference held from
            // the previous one.
            UIThreadPriceLineViewModel = _priceLineViewModelFactory.Create(_priceValueSource, _panelContext);

            IsActive = true;
            Activated.Raise();
        }

        public void Deactivate()
        {
            if (!IsActive)
                return;
            // The model is deactivated before the line is disposed and before Deactivated is
            // raised, so listeners see an inactive crosshair.
            _crosshairModel.Deactivate();
            UIThreadPriceLineViewModel?.Dispose();

            IsActive = false;
            Deactivated.Raise();
        }

        public event Action Activated;

        public void Dispose()
        {
            // Disposes the line, the date-time view model and the price value source. It does not
            // deactivate the crosshair model.
            UIThreadPriceLineViewModel?.Dispose();
            DateTimeViewModel.Dispose();
            _priceValueSource.Dispose();
        }
    }
}
