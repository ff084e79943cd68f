/*
 * Lists the sort orders for strategy provider lists; an uninitialized value equals
 * YellowBubbleScoreFuturePerformance, the first member.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public enum StrategyProvidersSortingType
    {
        YellowBubbleScoreFuturePerformance,
        ByROI,
        ByCopiers,
        ByNominalValue,
        ByRank,
        None,
        FutureProfitRateDescending,
        NumberOfFollowersDescending,
        Performance,
        Copiers,
        CopiersFunds,
        CopiersProfit,
    }
}
