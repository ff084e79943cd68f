/*
 * One offset with its deal id, volume and time. The execution price is a double, unlike
 * IClosingDealOffset's decimal.
 */
using Mobile.Domain.Sizes;
using System;

namespace Mobile.Domain.Deals
{
    public interface IOffset
    {
        long DealId { get; }

        decimal Volume { get; }

        double ExecutionPrice { get; }

        DateTime ExecutionTime { get; }
    }
}
