/*
 * Creates a stop loss or take profit protection for a pending order, a separate object for each
 * call.
 */
using System;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Domain.Protection
{
    public interface IPendingOrderProtectionFactory
    {
        IPendingOrderProtection CreateStopLossProtection(IOrder order);
        IPendingOrderProtection CreateTakeProfitProtection(IOrder order);
    }
}
