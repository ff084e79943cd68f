using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IRepositoryItemProvider<T>
    {
    }
}
