/*
 * Declares an empty class implementing the memberless toolbar items provider interface.
 */
namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
    public class CopyDealsHistoryTabViewModelToolbarItemsProvider : ICopyDealsHistoryTabViewModelToolbarItemsProvider
    {
    }
}
