/*
 * Result object for chart source promises, holding the success flag from PromiseResult plus loaded
 * data, an optional error and an optional live trend bar. The constructor is protected, so results
 * are built through the static factories. Failed results carry null data and successful ones carry
 * a null error.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Promises;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource
{
	public class ChartSourcePromiseResult : PromiseResult
	{
		protected ChartSourcePromiseResult(bool succeed, IChartSourceData loadedData, ChartSourceErrorType? error)
			: base(succeed)
		{
			LoadedData = loadedData;
			Error = error;
		}
			
		public IChartSourceData LoadedData { get; }

		public ChartSourceErrorType? Error { get; }

		/// <summary>
		/// This is live bar (bar forming now), which lastest ask/bid prices wasn't reflected on this bar
		/// </summary>
		public TrendBar LiveTrendBar { get; set; }

		public static ChartSourcePromiseResult CreateFailed(GetSymbolError? getSymbolError)
		{
			// Only GetSymbolTimeout maps to Timeout; every other value, null included, becomes
			// ServerError.
			return CreateFailed(getSymbolError == GetSymbolError.GetSymbolTimeout ? ChartSourceErrorType.Timeout : ChartSourceErrorType.ServerError);
		}

		public static ChartSourcePromiseResult CreateSuccess(IChartSourceData loadedData)
		{
			return new ChartSourcePromiseResult(true, loadedData, null);
		}
			
		public static ChartSourcePromiseResult CreateSuccess(IChartSourceData loadedData,
			TrendBar liveTrendBar)
		{
			// LiveTrendBar is assigned by object initializer after construction, which is why it
			// has a public setter.
			return new ChartSourcePromiseResult(true, loadedData, null) {LiveTrendBar = liveTrendBar};
		}

		public static ChartSourcePromiseResult CreateFailed(ChartSourceErrorType errorType)
		{
			return new ChartSourcePromiseResult(false, null, errorType);
		}
	}
}
