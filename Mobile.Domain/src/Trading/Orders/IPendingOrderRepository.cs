/*
 * Exposes pending orders as repository items with a loading status. It has an update event
 * carrying the changed order and an error event that pairs an error type with its order.
 */
using System;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Domain.Trading.Orders
{
    /// <summary>
    /// The trader's pending orders.
    /// </summary>
    public interface IPendingOrderRepository : Mobile.Domain.Repositories.ILoadingStatusProvider
    {
        IRepositoryItems<IOrder> Items { get; }

        ISimpleEvent<OrderUpdatedEventArgs> OrderUpdatedEvent { get; }

        event Action<OrderErrorType, IOrder> OrderError;
    }
}
