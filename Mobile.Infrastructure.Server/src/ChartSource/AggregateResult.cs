/*
 * Holds trend-bar source data with an IsNewBar flag, both set once in the constructor.
 */
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource
{
	public class AggregateResult : IAggregateResult
	{
		public AggregateResult(TrendBarsSourceData result, bool isNewBar)
		{
			IsNewBar = isNewBar;
			Result = result;
		}

		public bool IsNewBar { get; }
		public TrendBarsSourceData Result { get; }
	}
}
