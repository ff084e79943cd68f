/*
 * Picks a magnetic price strategy for a plot type and chart frame period, so snapping can differ
 * per chart style.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IMagneticPriceStrategyProvider
    {
        IMagneticPriceStrategy GetStrategy(ChartPlotType plotType, ChartFramePeriod chartFramePeriod);
    }
}
