/*
 * One stop loss / take profit change: time, optional new quotes and optional order Id.
 */
using System;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.NewPositions
{
    public interface IStopLossTakeProfitChangeRecord
    {
        DateTime DateTime { get; }

        Quote? NewStopLoss { get; }

        Quote? NewTakeProfit { get; }

        long? OrderId { get; }
    }
}
