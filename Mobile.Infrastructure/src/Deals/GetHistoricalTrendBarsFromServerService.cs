/*
 * Fetches historical trend bars for a symbol and time frame over a date range. It appends the live
 * bar when the result carries one, and keeps only the newest countLimit bars. Returns null when
 * the awaited promise result is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Repositories.TrendBars;

using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;

namespace Mobile.Infrastructure.Deals;

[Export(typeof(IGetHistoricalTrendBarsFromServerService))]
public sealed class GetHistoricalTrendBarsFromServerService : IGetHistoricalTrendBarsFromServerService
{
	private readonly IGetHistoricalTrendBarsFromServerPromiseFactory _getHistoricalTrendBarsFromServerPromiseFactory;
	public GetHistoricalTrendBarsFromServerService(
		IGetHistoricalTrendBarsFromServerPromiseFactory getHistoricalTrendBarsFromServerPromiseFactory)
	{
		_getHistoricalTrendBarsFromServerPromiseFactory = getHistoricalTrendBarsFromServerPromiseFactory;
	}

	public async Task<List<TrendBar>?> GetHistoricalTrendBarsFromServer(
		ISymbol symbol, TimeFrame timeFrame, DateTime from, DateTime to, int countLimit,
		IPublicCancellationToken cancellationToken)
	{
		// This always requests standard bars (isHeikinAshi false) and passes on the system
		// cancellation token underneath the public one.
		var promise =
			_getHistoricalTrendBarsFromServerPromiseFactory.Create(
				isHeikinAshi: false, symbol, timeFrame, from, to, cancellationToken.SystemThreadingToken);

		var response = await promise.Begin().HandleCancellation();
		if (response == null)
		{
			return null;
		}

		// Merging happens before trimming, so the live bar counts toward the limit. With 100
		// historical bars, a live bar and countLimit 50, the result is the last 49 historical bars
		// plus the live bar.
		return AdjustCollectionLengthToTimeFrame(
			MergeTrendBarsWithLiveBarIfExists(response), countLimit);
	}

	private static List<TrendBar> AdjustCollectionLengthToTimeFrame(
		IEnumerable<TrendBar> trendBars, int countLimit)
	{
		// TakeLast keeps every bar when countLimit exceeds the count, and yields an empty list for
		// zero or a negative limit.
		return trendBars.TakeLast(countLimit).ToList();
	}

	private static List<TrendBar> MergeTrendBarsWithLiveBarIfExists(
		HistoricalTrendBarsPromiseResult response)
	{
		// ToList builds a new list, so the live bar is appended without touching the response's
		// own collection.
		var mergedTrendBars = (response.TrendBars).ToList();
		if (response.LiveTrendBar != null)
		{
			mergedTrendBars.Add(response.LiveTrendBar);
		}

		return mergedTrendBars;
	}
}
