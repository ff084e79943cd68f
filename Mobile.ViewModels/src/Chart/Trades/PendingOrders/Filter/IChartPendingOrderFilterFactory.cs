/*
 * Creates a pending order filter for a given chart context.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Filter
{
	public interface IChartPendingOrderFilterFactory
	{
		IChartPendingOrderFilter Create(IChartContext chartContext);
	}
}
