using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyAge
    {
        ThreeMonths,
        All,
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
