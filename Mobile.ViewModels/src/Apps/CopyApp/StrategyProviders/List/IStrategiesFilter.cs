/*
 * A repository item filter for strategy providers that also offers a per-provider match test and a
 * parameterless Changed event.
 */
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IStrategiesFilter : Mobile.Domain.Repositories.Collections.Filtering.IRepositoryItemsFilter<IStrategyProvider>
    {
        bool MatchesTheFilter(IStrategyProvider strategyProvider);
        event System.Action Changed;
    }
}
