/*
 * Creates a position filter for a given chart context.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.Positions.Filter
{
	public interface IChartPositionFilterFactory
	{
		IChartPositionFilter Create(IChartContext chartContext);
	}
}
