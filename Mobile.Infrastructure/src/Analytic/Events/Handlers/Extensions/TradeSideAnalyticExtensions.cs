/*
 * Maps a trade side to the analytic label "buy" or "sell"; any other TradeSide value throws
 * ArgumentOutOfRangeException instead of sending a guessed label.
 */
using System;
using Mobile.Domain.Traders;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
    public static class TradeSideAnalyticExtensions
    {
        public static string ToAnalyticString(this TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return "buy";
                case TradeSide.Sell:
                    return "sell";
                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
            }
        }
    }
}
