/*
 * Pending order kinds: stop, stop-limit, limit and market-on-open.
 */
using System;

namespace Mobile.Domain.Trade
{
    public enum PendingOrderType
    {
        Stop,
        StopLimit,
        Limit,
        MarketOnOpen,
    }
}
