/*
 * Builds CrosshairPanelViewModel instances for the chart. It receives four factories once through
 * its constructor and hands the same instances to every view model it creates. Each call therefore
 * differs only in the crosshair model and panel context passed in.
 */
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Magnetic;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>
    /// Exported as transient with the "Chart" argument and resolved through
    /// ICrosshairPanelViewModelFactory.
    /// </summary>
    [Export(InstanceKind.Transient, "Chart", typeof(ICrosshairPanelViewModelFactory))]
    public class CrosshairPanelViewModelFactory : ICrosshairPanelViewModelFactory
    {
        private readonly IFactory<IPanelContext, IMagneticChartPriceCalculationService> _magneticChartPriceCalculationServiceFactory;
        private readonly IUIThreadPriceLineViewModelFactory _priceLineViewModelFactory;
        private readonly ICrosshairPriceValueSourceFactory _priceValueSourceFactory;
        private readonly IFactory<Domain.Chart.Crosshair.ICrosshairModel, IDateTimeTransformationCalculator, IUIThreadCrosshairDateTimeViewModel> _uiThreadCrosshairDateTimeViewModelFactory;

        public CrosshairPanelViewModelFactory(IUIThreadPriceLineViewModelFactory priceLineViewModelFactory, IFactory<IPanelContext, IMagneticChartPriceCalculationService> magneticChartPriceCalculationServiceFactory, ICrosshairPriceValueSourceFactory priceValueSourceFactory, IFactory<Domain.Chart.Crosshair.ICrosshairModel, IDateTimeTransformationCalculator, IUIThreadCrosshairDateTimeViewModel> uiThreadCrosshairDateTimeViewModelFactory)
        {
            _priceLineViewModelFactory = priceLineViewModelFactory;
            _magneticChartPriceCalculationServiceFactory = magneticChartPriceCalculationServiceFactory;
            _priceValueSourceFactory = priceValueSourceFactory;
            _uiThreadCrosshairDateTimeViewModelFactory = uiThreadCrosshairDateTimeViewModelFactory;
        }

        public ICrosshairPanelViewModel Create(ICrosshairModel crosshairModel,
            IPanelContext panelContext)
        {
            // Each call constructs a new view model. That view model immediately creates its own
            // price value source, magnetic calculation service and date-time view model from these
            // factories. The caller owns the result and is responsible for disposing it, which
            // releases the price value source's subscription and the date-time view model.
            return new CrosshairPanelViewModel(crosshairModel, panelContext, _priceLineViewModelFactory, _magneticChartPriceCalculationServiceFactory, _priceValueSourceFactory, _uiThreadCrosshairDateTimeViewModelFactory);
        }
    }
}
