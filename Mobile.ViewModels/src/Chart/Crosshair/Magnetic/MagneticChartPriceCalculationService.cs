/*
 * Produces the magnetic crosshair price for a panel. Calculate converts a fixed pixel radius into
 * a price radius using the current y transformation. It then picks a snapping strategy from the
 * current plot type and chart frame period, lets that strategy snap the pointer price, and rounds
 * the result to the panel's scale precision. The strategy provider is built once from the chart's
 * UI-thread data manager and date-time service.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    using System;
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.AlgoModel.DataManager;
    using Mobile.Domain.TrendBars.ExtrapolationBars;
    using Mobile.ViewModels.Chart.Context;
    using Mobile.ViewModels.Chart.Panels.ScalePrecision;

    [Export("Chart", typeof (IMagneticChartPriceCalculationService), InstanceKind.Instance)]
    public class MagneticChartPriceCalculationService : IMagneticChartPriceCalculationService
    {
        private readonly IPriceMagneticAreaCalculationService _areaCalculationService;
        private readonly IMagneticPriceStrategyProvider _magneticPriceStrategyProvider;
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;
        private readonly IPanelContext _panelContext;

        public MagneticChartPriceCalculationService(
            IPanelContext panelContext,
            IPriceMagneticAreaCalculationService areaCalculationService,
            IFactory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, IMagneticPriceStrategyProvider> magneticPriceStrategyProviderFactory)
        {
            _panelContext = panelContext;
            _areaCalculationService = areaCalculationService;
            _scalePrecisionValueSource = panelContext.ScalePrecisionValueSource;

            IUIThreadReadOnlyDataManager dataManager = panelContext.ChartContext.UIThreadDataManager;
            IDateTimeCalculationService dateTimeCalculationService = panelContext.ChartContext.DateTimeCalculationService;

            _magneticPriceStrategyProvider = magneticPriceStrategyProviderFactory.Create(dataManager, dateTimeCalculationService);
        }

        public double Calculate(ChartPoint point, IYTransformation yTransformation)
        {
            // The radius depends on the y transformation, so zooming the price axis changes how
            // far in price the magnet reaches.
            double priceMagneticAreaRadius = _areaCalculationService.GetPriceDelta(yTransformation);
            // The strategy is chosen on every call, so a change of plot type or period applies to
            // the next crosshair move.
            double magnetedPrice = _magneticPriceStrategyProvider.GetStrategy(_panelContext.ChartContext.ThreadSafeChartContext.ChartPlotTypeContext.UiThreadValue, _panelContext.ChartContext.UIThreadDataManager.ChartFramePeriod).SnapPriceIfNeeded(point, priceMagneticAreaRadius);

            return MagnetiteByScalePrecision(magnetedPrice);
        }

        private double MagnetiteByScalePrecision(double price)
        {
            // Rounding happens even when no snap occurred; for example, 1.234567 with precision 4
            // becomes 1.2346.
            return Math.Round(price, _scalePrecisionValueSource.Value);
        }
    }
}
