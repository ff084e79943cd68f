using Mobile.Domain.Traders;
using Mobile.Domain.Trade;
using Mobile.Domain.Sizes;
using System;

namespace Mobile.Domain.Trading.Commands
{
    /// <summary>
    /// A request that creates an order (market or pending).
    /// </summary>
    public interface ICreateOrderCommand : ITradeCommand
    {
        string Channel { get; }
        string MethodName { get; }
        OrderType OrderType { get; }
        TradeSide TradeSide { get; }
        Size Size { get; }
        bool HasStopLoss { get; }
        bool HasTakeProfit { get; }

    /// <summary>Raised when the server accepted the order, before it is filled.</summary>
        event Action<ICreateOrderCommand> OrderAccepted;
    }
}
