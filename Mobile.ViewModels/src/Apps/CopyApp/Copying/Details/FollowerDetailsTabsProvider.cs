/*
 * Creates the performance, positions and history tab view models once, in the constructor. All
 * three share the same follower context, and only the performance tab also gets the strategy
 * provider context. Dispose releases the tabs that are disposable.
 */
using System;
using Core.Container;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory;
using Mobile.ViewModels.Apps.CopyApp.Positions;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details
{
    /// <summary>
    /// Creates the tabs in FollowerDetailsTabKind order: performance, positions, history.
    /// </summary>
    public class FollowerDetailsTabsProvider : IFollowerDetailsTabsProvider
    {
        public FollowerDetailsTabsProvider(IFollowerContext followerContext,
                                           IStrategyProviderContext strategyProviderContext,
                                           IFactory<IFollowerContext, IStrategyProviderContext, IFollowerPerformanceTabViewModel> performanceTabViewModelFactory,
                                           IFactory<IFollowerContext, ICopyPositionsTabViewModel> positionsTabViewModelFactory,
                                           IFactory<IFollowerContext, ICopyDealsHistoryTabViewModel> dealsHistoryTabViewModelFactory)
        {
            // The array order is the tab order. The same followerContext instance is handed to
            // every tab, so all tabs show the same follower.
            Tabs = new ITabViewModel[]
            {
                performanceTabViewModelFactory.Create(followerContext, strategyProviderContext),
                positionsTabViewModelFactory.Create(followerContext),
                dealsHistoryTabViewModelFactory.Create(followerContext)
            };
        }

        /// <summary>
        /// Fixed at three entries for the life of the provider. Nothing here adds or removes tabs.
        /// </summary>
        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            // Tabs that do not implement IDisposable are skipped.
            foreach (ITabViewModel tab in Tabs)
                (tab as IDisposable)?.Dispose();
        }
    }
}
