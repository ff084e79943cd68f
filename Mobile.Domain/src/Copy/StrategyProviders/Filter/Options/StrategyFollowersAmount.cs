/*
 * Follower count filter choices; All is zero and therefore the default.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyFollowersAmount
    {
        All,
        DontCheck,
        From10,
        From50,
        From100,
        From250,
        From500,
        TenPlus,
        FiftyPlus,
        OneHundredPlus,
        TwoHundredFiftyPlus,
        FiveHundredPlus,
    }
}
