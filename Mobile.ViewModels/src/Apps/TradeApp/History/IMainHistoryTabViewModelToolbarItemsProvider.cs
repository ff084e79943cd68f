/*
 * Toolbar items provider type for the main history tab; adds no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IMainHistoryTabViewModelToolbarItemsProvider : IHistoryTabViewModelToolbarItemsProvider
    {
    }
}
