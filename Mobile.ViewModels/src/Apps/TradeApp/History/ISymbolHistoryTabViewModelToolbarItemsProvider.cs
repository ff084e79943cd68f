/*
 * Toolbar items provider type for the symbol history tab; adds no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface ISymbolHistoryTabViewModelToolbarItemsProvider : IHistoryTabViewModelToolbarItemsProvider
    {
    }
}
