/*
 * Supplies the positions-tab toolbar for a single symbol: only the aggregate and unaggregate items
 * built by PositionsTabViewModelToolbarItemsProviderBase, two items in all.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Positions
{
    public class SymbolPositionsTabViewModelToolbarItemsProvider : PositionsTabViewModelToolbarItemsProviderBase, ISymbolPositionsTabViewModelToolbarItemsProvider
    {
        public SymbolPositionsTabViewModelToolbarItemsProvider(IFactory<IAggregatePositionsToolbarItemViewModel> aggregatePositionsViewModelFactory, IFactory<IUnaggregatePositionsToolbarItemViewModel> unaggregatePositionsItemViewModelFactory) : base(
            aggregatePositionsViewModelFactory,
            unaggregatePositionsItemViewModelFactory)
        {
        }
    }
}
