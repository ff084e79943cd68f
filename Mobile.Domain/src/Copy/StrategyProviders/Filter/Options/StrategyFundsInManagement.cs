/*
 * Filter choices for funds under management; All is zero and therefore the default.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyFundsInManagement
    {
        All,
        DontCheck,
        From1000,
        From10000,
        From50000,
        From100000,
        From500000,
        From1000000,
        OneThousandPlus,
        TenThousandPlus,
        FiftyThousandPlus,
        OneHundredThousandPlus,
        FiveHundredThousandPlus,
        OneMillionPlus,
    }
}
