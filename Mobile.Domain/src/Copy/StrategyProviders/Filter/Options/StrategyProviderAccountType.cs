/*
 * Account type filter; All is zero.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter.Options
{
    public enum StrategyProviderAccountType
    {
        All,
        Demo,
        Live,
    }
}
