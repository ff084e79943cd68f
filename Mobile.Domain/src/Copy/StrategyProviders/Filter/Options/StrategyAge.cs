/*
 * Strategy age filter choices; All is zero and therefore the default.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyAge
    {
        All,
        ThreeMonths,
        Any,
        MoreThenOneWeek,
        MoreThenOneMonth,
        MoreThenThreeMonth,
        MoreThenSixMonth,
        MoreThenOneYear,
        OneWeek,
        OneMonth,
        SixMonths,
        OneYear,
    }
}
