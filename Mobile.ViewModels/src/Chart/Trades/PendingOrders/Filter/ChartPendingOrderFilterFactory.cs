/*
 * Transient factory that makes a new filter per chart context. Each filter subscribes to that
 * context and must be disposed by whoever holds it.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Filter
{
    [Export(InstanceKind.Transient, "Chart", typeof(IChartPendingOrderFilterFactory))]
    public class ChartPendingOrderFilterFactory : IChartPendingOrderFilterFactory
    {
        public IChartPendingOrderFilter Create(IChartContext chartContext)
        {
            return new ChartPendingOrderFilter(chartContext);
        }
    }
}
