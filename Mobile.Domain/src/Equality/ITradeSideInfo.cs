/*
 * A read-only trade side that implementing types expose.
 */
using Mobile.Domain.Traders;
using System;

namespace Mobile.Domain.Equality
{
    public interface ITradeSideInfo
    {
        TradeSide TradeSide { get; }
    }
}
