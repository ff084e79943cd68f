using System;

namespace Mobile.Domain.Trading.Orders
{
    public interface IOrder
    {
    }
}
