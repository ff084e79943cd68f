/*
 * Declares a marker interface over IStrategyProviderLoader with no members of its own.
 */
namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    public interface IFilteredStrategyProviderLoader : IStrategyProviderLoader
    {
    }
}
