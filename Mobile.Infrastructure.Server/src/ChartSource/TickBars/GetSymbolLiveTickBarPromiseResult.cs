/*
 * Holds the outcome of the live tick bar request: a success flag, plus an optional tick bar and
 * last quote time. Instances come only from the two factory methods. A failed result has both
 * values null, and a successful one can too, as on timeout in GetSymbolLiveTickBarPromise.
 */
using Mobile.Domain.Promises;
using System;
using JetBrains.Annotations;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
    public class GetSymbolLiveTickBarPromiseResult : PromiseResult
    {
        private GetSymbolLiveTickBarPromiseResult(bool succeed, [CanBeNull] TrendBar liveTickBar, [CanBeNull] DateTime? lastQuoteTime) : base(succeed)
        {
            LiveTickBar = liveTickBar;
            LastQuoteTime = lastQuoteTime;
        }
        
        [CanBeNull]
        public TrendBar LiveTickBar { get; }

        public DateTime? LastQuoteTime { get; }

        public static GetSymbolLiveTickBarPromiseResult CreateSuccess(TrendBar liveTickBar, DateTime? lastQuoteTime)
        {
            return new GetSymbolLiveTickBarPromiseResult(true, liveTickBar, lastQuoteTime);
        }

        public static GetSymbolLiveTickBarPromiseResult CreateFailed()
        {
            return new GetSymbolLiveTickBarPromiseResult(false, null, null);
        }

    }
}
