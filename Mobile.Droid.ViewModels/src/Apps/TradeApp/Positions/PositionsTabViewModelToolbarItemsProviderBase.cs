/*
 * Shared base for the positions-tab toolbar providers. The constructor builds the aggregate and
 * unaggregate items into a mutable list. Subclasses may append further items to that list in their
 * own constructors. The same list is exposed read-only and disposed as a whole.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Positions
{
    public abstract class PositionsTabViewModelToolbarItemsProviderBase : IPositionsTabViewModelToolbarItemsProvider
    {
        protected PositionsTabViewModelToolbarItemsProviderBase(IFactory<IAggregatePositionsToolbarItemViewModel> aggregatePositionsViewModelFactory, IFactory<IUnaggregatePositionsToolbarItemViewModel> unaggregatePositionsItemViewModelFactory)
        {
            IAggregatePositionsToolbarItemViewModel aggregatePositionsToolbarItemViewModel = aggregatePositionsViewModelFactory.Create();
            IUnaggregatePositionsToolbarItemViewModel unaggregatePositionsToolbarItemViewModel = unaggregatePositionsItemViewModelFactory.Create();

            // Aggregate comes first and unaggregate second; any items a subclass adds come after
            // these two.
            ToolbarItemViewModelCollection = new List<IToolbarItemViewModel>
            {
                aggregatePositionsToolbarItemViewModel,
                unaggregatePositionsToolbarItemViewModel
            };
        }

        /// <summary>
        /// Kept as a mutable List so derived constructors can add items; it is the very list
        /// returned by TabToolbarItemViewModelCollection, not a copy.
        /// </summary>
        protected List<IToolbarItemViewModel> ToolbarItemViewModelCollection;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => ToolbarItemViewModelCollection;

        public void Dispose()
        {
            // Passes every item, including those subclasses appended, to DisposeAll, so derived
            // classes need no Dispose of their own.
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}
