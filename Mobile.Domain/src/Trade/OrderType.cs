/*
 * Order kinds, from stop-limit and stop-out through limit and stop to market.
 */
using System;

namespace Mobile.Domain.Trade
{
    public enum OrderType
    {
        StopLimit,
        StopOut,
        StopLossTakeProfit,
        Limit,
        Stop,
        Market,
    }
}
