/*
 * Immutable value pairing a trade side with an order type; both are set only by the constructor.
 */
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public readonly struct TradeSideAndOrderType
    {
        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }

        public TradeSideAndOrderType(TradeSide tradeSide, OrderType orderType)
        {
            TradeSide = tradeSide;
            OrderType = orderType;
        }
    }
}
