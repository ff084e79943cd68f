/*
 * Registers the single shared historical-data queue for range-bar results, handing the base class
 * MaxRequestCountInProgress (3) and the promise wrapper factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.Repositories.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.RangeBars
{
	[Export(InstanceKind.Single, typeof(IGetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>>))]
	public class GetHistoricalRangeBarsQueueService : GetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>>
	{
		private const int MaxRequestCountInProgress = 3;

		public GetHistoricalRangeBarsQueueService(
			IGetHistoricalDataPromiseWrapperFactory promiseWrapperFactory) : base(MaxRequestCountInProgress, promiseWrapperFactory)
		{
		}
	}
}
