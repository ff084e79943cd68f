/*
 * Creates the two tabs of a strategy provider page, overview first and description second.
 */
using Core.Container;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    /// <summary>
    /// The overview and description tabs of one strategy provider, built from its context; the
    /// provider disposes the tabs it built.
    /// </summary>
    public sealed class StrategyProviderDetailsTabsProvider : IStrategyProviderDetailsTabsProvider
    {
        /// <summary>
        /// Each factory receives the same context instance, so both tabs read one shared provider
        /// state.
        /// </summary>
        public StrategyProviderDetailsTabsProvider(IStrategyProviderContext strategyProviderContext,
            IFactory<IStrategyProviderContext, IStrategyProviderOverviewTabViewModel> overviewTabFactory,
            IFactory<IStrategyProviderContext, IStrategyProviderDescriptionTabViewModel> descriptionTabFactory)
        {
            Tabs = new ITabViewModel[]
            {
                overviewTabFactory.Create(strategyProviderContext),
                descriptionTabFactory.Create(strategyProviderContext)
            };
        }

        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            // The cast skips tabs that do not implement IDisposable. The shared context is not
            // disposed here; the details page disposes it.
            foreach (ITabViewModel tab in Tabs)
                (tab as System.IDisposable)?.Dispose();
        }
    }
}
