using System;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Domain.Application.Events.Simple
{
    /// <summary>
    /// An order that changed and how it changed.
    /// </summary>
    public class OrderUpdatedEventArgs
    {
        public OrderUpdatedEventArgs(IOrder order, OrderUpdateType orderUpdateType)
        {
            Order = order;
            OrderUpdateType = orderUpdateType;
        }

        public IOrder Order { get; }

        public OrderUpdateType OrderUpdateType { get; }
    }
}
