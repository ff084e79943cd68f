/*
 * Implements IClosingLightDealRangeCalculator without declaring any members of its own.
 */
namespace Mobile.Domain.Trade.History
{
    public class ClosingLightDealRangeCalculator : IClosingLightDealRangeCalculator
    {
    }
}
