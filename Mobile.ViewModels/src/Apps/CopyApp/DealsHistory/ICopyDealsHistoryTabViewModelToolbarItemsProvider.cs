/*
 * Declares a memberless interface, implemented by
 * CopyDealsHistoryTabViewModelToolbarItemsProvider.
 */
namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
    public interface ICopyDealsHistoryTabViewModelToolbarItemsProvider
    {
    }
}
