/*
 * Implements IStrategyProviderPositionsTabVisibleValueSource with a class body that declares no
 * members of its own.
 */
namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    public class StrategyProviderPositionsTabVisibleValueSource : IStrategyProviderPositionsTabVisibleValueSource
    {
    }
}
