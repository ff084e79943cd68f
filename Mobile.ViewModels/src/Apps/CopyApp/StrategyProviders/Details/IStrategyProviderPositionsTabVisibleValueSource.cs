/*
 * Marker interface with no members, implemented by StrategyProviderPositionsTabVisibleValueSource.
 */
namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    public interface IStrategyProviderPositionsTabVisibleValueSource
    {
    }
}
