using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IStrategiesFilter
    {
        bool MatchesTheFilter(IStrategyProvider strategyProvider);
        event System.Action Changed;
    }
}
