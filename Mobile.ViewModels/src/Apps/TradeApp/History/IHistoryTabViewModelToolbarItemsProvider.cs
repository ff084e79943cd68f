/*
 * Shared toolbar items provider type for history tabs; adds no members.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IHistoryTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
