/*
 * Combines a chart context with a scale precision source into a panel context, which adds its own
 * Y transformation and price formatting.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.ViewModels.Chart.Context
{
    public interface IPanelContextFactory
    {
        IPanelContext Create(
            IChartContext chartContext,
            IScalePrecisionValueSource scalePrecisionValueSource);
    }
}
