/*
 * Creates promises that fetch chart history for a symbol, one method per chart type: ticks, tick
 * bars, range bars and renko bars. Each takes an end time, a requested count and a standard
 * CancellationToken. Range bars return a richer promise type and take an alwaysTakeLastBarAsLive
 * flag. Two further methods fetch the symbol's current live quote and live tick bar.
 */
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.ChartSource.TickBars;
using Mobile.Infrastructure.Server.Repositories.TrendBars;
using System;
using System.Threading;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface IChartSourcePromiseFactory
    {
        IPromise<ChartSourcePromiseResult> GetTicksHistory(ISymbol symbolModel, DateTime endTime, int count, CancellationToken cancellationToken);

        IPromise<ChartSourcePromiseResult> GetTickBarsHistory(ISymbol symbolModel, TickFramePeriod tickFramePeriod, DateTime endTime, int count, CancellationToken cancellationToken);

        IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>> GetRangeBarsHistory(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, DateTime endTime, int count, CancellationToken cancellationToken, bool alwaysTakeLastBarAsLive);

        IPromise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>> GetRenkoBarsHistory(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod, DateTime endTime, int count, CancellationToken cancellationToken);

        IPromise<GetSymbolLiveQuotePromiseResult> GetSymbolLiveQuote(ISymbol symbolModel, CancellationToken cancellationToken);

        IPromise<GetSymbolLiveTickBarPromiseResult> GetSymbolLiveTickBar(ISymbol symbolModel, TickFramePeriod tickFramePeriod, CancellationToken cancellationToken);
    }
}
