/*
 * Interface with no members, implemented by ClosingLightDealRangeCalculator.
 */
using System;

namespace Mobile.Domain.Trade.History
{
    public interface IClosingLightDealRangeCalculator
    {
    }
}
