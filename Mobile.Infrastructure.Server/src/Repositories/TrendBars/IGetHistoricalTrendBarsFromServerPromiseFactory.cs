/*
 * Creates a server history request for a symbol's trend bars in one time frame between two
 * timestamps, plain or Heikin-Ashi, with a cancellation token.
 */
using System;
using System.Threading;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
    public interface IGetHistoricalTrendBarsFromServerPromiseFactory
    {
        IGetHistoricalDataFromServerPromise<HistoricalTrendBarsPromiseResult> Create(bool isHeikinAshi, ISymbol symbol, TimeFrame timeFrame, DateTime fromTimestamp, DateTime toTimestamp, CancellationToken cancellationToken);
    }
}
