/*
 * Order source that reports loading status and raises OrderFilled when an order fills.
 */
using System;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Trading.Orders
{
    public interface IOrderRepository : ILoadingStatusProvider
    {
        event Action<OrderFilledEventArgs> OrderFilled;
    }
}
