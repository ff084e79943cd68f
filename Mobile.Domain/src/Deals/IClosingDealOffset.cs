/*
 * One deal that offsets a closing deal, with its id, filled volume, execution time and price.
 */
using System;

namespace Mobile.Domain.Deals
{
    public interface IClosingDealOffset
    {
        long DealId { get; }

        decimal FilledVolume { get; }

        DateTime ExecutionTime { get; }

        decimal ExecutionPrice { get; }
    }
}
