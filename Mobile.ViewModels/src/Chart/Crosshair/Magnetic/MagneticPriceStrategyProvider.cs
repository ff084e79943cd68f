/*
 * Picks which of three magnetic price strategies applies to the current chart. All three are
 * created once in the constructor from the same data manager and date-time calculation service,
 * then reused for every lookup. GetStrategy checks the frame period before the plot type, so a
 * one-tick frame always gets the tick strategy whatever the plot type.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    using System;
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.AlgoModel.DataManager;
    using Mobile.Domain.Chart;
    using Mobile.Domain.ChartFrames;
    using Mobile.Domain.TickCharts;
    using Mobile.Domain.TrendBars.ExtrapolationBars;

    [Export("Chart", typeof (IMagneticPriceStrategyProvider), InstanceKind.Instance)]
    public sealed class MagneticPriceStrategyProvider : IMagneticPriceStrategyProvider
    {
        private readonly ICloseMagneticStrategy _closeMagneticStrategy;
        private readonly IOhlcMagneticStrategy _ohlcMagneticStrategy;
        private readonly ITickT1MagneticStrategy _tickT1MagneticStrategy;

        public MagneticPriceStrategyProvider(
            IUIThreadReadOnlyDataManager dataManager,
            IDateTimeCalculationService dateTimeCalculationService,
            IFactory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, ICloseMagneticStrategy> closeMagneticStrategyFactory,
            IFactory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, IOhlcMagneticStrategy> ohlcMagneticStrategyFactory,
            IFactory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, ITickT1MagneticStrategy> tickT1MagneticStrategyFactory
        )
        {
            _closeMagneticStrategy = closeMagneticStrategyFactory.Create(dataManager, dateTimeCalculationService);
            _ohlcMagneticStrategy = ohlcMagneticStrategyFactory.Create(dataManager, dateTimeCalculationService);
            _tickT1MagneticStrategy = tickT1MagneticStrategyFactory.Create(dataManager, dateTimeCalculationService);
        }

        public IMagneticPriceStrategy GetStrategy(ChartPlotType plotType, ChartFramePeriod chartFramePeriod)
        {
            var tickFramePeriod = chartFramePeriod as TickFramePeriod;

            // The as-cast yields null for non-tick periods, so any such period falls through to
            // the plot-type switch.
            if (tickFramePeriod != null && tickFramePeriod.Value == TickBarVolume.T1)
            {
                return _tickT1MagneticStrategy;
            }

            switch (plotType)
            {
                // Candles and bars use the strategy that snaps to the nearest of the open, high,
                // low and close prices.
                case ChartPlotType.Candles:
                    return _ohlcMagneticStrategy;
                case ChartPlotType.Bars:
                    return _ohlcMagneticStrategy;
                // Line, step line and area plots snap only to the close price.
                case ChartPlotType.Line:
                    return _closeMagneticStrategy;
                case ChartPlotType.StepLine:
                    return _closeMagneticStrategy;
                case ChartPlotType.Area:
                    return _closeMagneticStrategy;
                // Any plot type not listed throws ArgumentOutOfRangeException rather than falling
                // back to a default strategy.
                default:
                    throw new ArgumentOutOfRangeException(nameof(plotType), plotType, null);
            }
        }
    }
}
