/*
 * ROI filter choices; All is zero and therefore the default.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyRoi
    {
        All,
        DontCheck,
        More100,
        More500,
        More1000,
        More1500,
        More2500,
        More5000,
        Positive,
        FivePercent,
        TenPercent,
        FifteenPercent,
        TwentyFivePercent,
        FiftyPercent,
    }
}
