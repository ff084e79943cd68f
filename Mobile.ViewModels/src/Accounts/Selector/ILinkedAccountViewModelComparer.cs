/*
 * Item comparer for linked-account view models that adds no members.
 */
namespace Mobile.ViewModels.Accounts.Selector
{

    public interface ILinkedAccountViewModelComparer : Mobile.ViewModels.Instrumentation.Collections.Sorting.IItemsComparer<ILinkedAccountViewModel>
    {
    }
}
