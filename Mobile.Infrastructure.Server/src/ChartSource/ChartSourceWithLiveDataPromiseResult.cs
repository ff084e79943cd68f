/*
 * Chart source result that also carries live data of type T, for example a TrendBar or
 * ChartQuote?, next to the loaded history. Its new static factories hide the base ones so callers
 * get the derived type, and a failure holds null data and default(T).
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartSource;

namespace Mobile.Infrastructure.Server.ChartSource
{
	public sealed class ChartSourceWithLiveDataPromiseResult<T> : ChartSourcePromiseResult
	{
		public T LiveData { get; }

		private ChartSourceWithLiveDataPromiseResult(bool succeed, IChartSourceData loadedData, T liveData,
			ChartSourceErrorType? error) : base(succeed, loadedData, error)
		{
			LiveData = liveData;
		}

		public new static ChartSourceWithLiveDataPromiseResult<T> CreateSuccess(IChartSourceData loadedData, T liveData)
		{
			return new ChartSourceWithLiveDataPromiseResult<T>(true, loadedData, liveData, null);
		}

		public new static ChartSourceWithLiveDataPromiseResult<T> CreateFail(ChartSourceErrorType sourceError)
		{
			return new ChartSourceWithLiveDataPromiseResult<T>(false, null, default, sourceError);
		}
	}
}
