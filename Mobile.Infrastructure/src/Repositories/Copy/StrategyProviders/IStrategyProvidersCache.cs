/*
 * Caches strategy providers; AddIfNew adds one, and Get looks one up by its long ID.
 */
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    public interface IStrategyProvidersCache
    {
        void AddIfNew(IStrategyProvider strategyProvider);
        IStrategyProvider Get(long strategyProviderId);
    }
}
