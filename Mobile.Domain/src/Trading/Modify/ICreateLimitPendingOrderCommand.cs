/*
 * Pending-order creation command for limit orders, adding no members.
 */
using Mobile.Domain.Trading.Create;
using System;

namespace Mobile.Domain.Trading.Modify
{
    public interface ICreateLimitPendingOrderCommand : ICreatePendingOrderCommand
    {
    }
}
