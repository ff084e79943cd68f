/*
 * Supplies the toolbar items for the transactions tab. It forwards the find-and-add-symbols
 * factory to MainTabViewModelToolbarItemsProviderBase and adds nothing else.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;

namespace Mobile.Droid.ViewModels.Apps.TradeApp.Transactions
{
    public sealed class TransactionsTabViewModelToolbarItemsProvider : MainTabViewModelToolbarItemsProviderBase, ITransactionsTabViewModelToolbarItemsProvider
    {
        public TransactionsTabViewModelToolbarItemsProvider(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) : base(findAndAddSymbolsToolbarItemViewModelFactory)
        {
        }
    }
}
