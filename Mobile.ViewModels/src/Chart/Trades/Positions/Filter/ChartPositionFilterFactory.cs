/*
 * Process-wide factory that creates a new ChartPositionFilter for every call. The caller must
 * Dispose each filter to release its two context subscriptions.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.Positions.Filter
{
    [Export(InstanceKind.SingleInstancePerProcess, "Chart", typeof (IChartPositionFilterFactory))]
    public class ChartPositionFilterFactory : IChartPositionFilterFactory
	{
		public IChartPositionFilter Create(IChartContext chartContext)
		{
			return new ChartPositionFilter(chartContext);
		}	
	}
}
