/*
 * Supplies the main positions tab's toolbar: the aggregate and unaggregate items from the base
 * class, followed by a find-and-add-symbols item.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Positions
{
    public class MainPositionsTabViewModelToolbarItemsProvider : PositionsTabViewModelToolbarItemsProviderBase, IMainPositionsTabViewModelToolbarItemsProvider
    {
        public MainPositionsTabViewModelToolbarItemsProvider(IFactory<IAggregatePositionsToolbarItemViewModel> aggregatePositionsViewModelFactory, IFactory<IUnaggregatePositionsToolbarItemViewModel> unaggregatePositionsItemViewModelFactory, IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) : base(
            aggregatePositionsViewModelFactory,
            unaggregatePositionsItemViewModelFactory)
        {
            // Runs after the base constructor has filled the list, so the final order is
            // aggregate, unaggregate, find-and-add (three items), and Dispose in the base covers
            // this item too.
            ToolbarItemViewModelCollection.Add(findAndAddSymbolsToolbarItemViewModelFactory.Create());
        }
    }
}
