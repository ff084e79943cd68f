/*
 * Converts between order types and pending order types, mapping a market order to a market-on-open
 * pending order and back. Any value without a counterpart throws.
 */
using System;
using Mobile.Domain.Trade;

namespace Mobile.Domain.Extensions
{
    public static class OrderTypeExtensions
    {
        /// <summary>
        /// Stop and stop-limit orders are triggered by a price, so only they carry a trigger method.
        /// </summary>
        public static bool IsStopOrder(this OrderType orderType)
        {
            return orderType == OrderType.Stop || orderType == OrderType.StopLimit;
        }

        public static OrderType ToOrderType(this PendingOrderType pendingOrderType)
        {
            switch (pendingOrderType)
            {
                case PendingOrderType.Stop:
                    return OrderType.Stop;
                case PendingOrderType.StopLimit:
                    return OrderType.StopLimit;
                case PendingOrderType.Limit:
                    return OrderType.Limit;
                // A market-on-open pending order maps back to a plain market order.
                // ToPendingOrderType maps it the other way, so for these four values the two
                // methods undo each other.
                case PendingOrderType.MarketOnOpen:
                    return OrderType.Market;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pendingOrderType), pendingOrderType, null);
            }
        }

        /// <summary>
        /// Market orders waiting for the session to open are the only pending market orders.
        /// </summary>
        public static PendingOrderType ToPendingOrderType(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Stop:
                    return PendingOrderType.Stop;
                case OrderType.StopLimit:
                    return PendingOrderType.StopLimit;
                case OrderType.Limit:
                    return PendingOrderType.Limit;
                case OrderType.Market:
                    return PendingOrderType.MarketOnOpen;
                default:
                    // Any order type not listed above has no pending form and throws
                    // ArgumentOutOfRangeException with the offending value.
                    throw new ArgumentOutOfRangeException(nameof(orderType), orderType, null);
            }
        }
    }
}
