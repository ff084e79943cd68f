using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderFollowersStatistic
    {
    }
}
