/*
 * Provides the single shared history queue for trend-bar results. It passes 20 as the in-progress
 * request limit to its base class, which holds all of the queue's behaviour.
 */
using Core.Container.Attributes;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
	[Export(InstanceKind.SingleInstance, typeof(IGetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult>))]
	public class GetHistoricalTrendBarsQueueService : GetHistoricalDataQueueService<HistoricalTrendBarsPromiseResult>
	{
		private const int MaxRequestCountInProgress = 20;

		public GetHistoricalTrendBarsQueueService(IGetHistoricalDataPromiseWrapperFactory promiseWrapperFactory)
			: base(MaxRequestCountInProgress, promiseWrapperFactory)
		{
		}
	}
}
