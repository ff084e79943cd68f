using System;

namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    public interface IStrategyProvidersFilterSettings
    {
    }
}
