/*
 * Subset of position fields, named for deep links: size, side, symbol, protection levels and
 * comment; IPosition extends it.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using System;

namespace Mobile.Domain.Trading.Positions
{
    public interface IPositionForDeepLink
    {
        Size Size { get; }

        TradeSide TradeSide { get; }

        string SymbolName { get; }

        decimal? StopLoss { get; }

        decimal? TakeProfit { get; }

        string Comment { get; }
    }
}
