/*
 * Wraps one domain account selector item in an item view model for the selector list.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    public interface IAccountSelectorItemViewModelFactory
    {
        ICopyAccountSelectorItemViewModel Create(IAccountSelectorItem accountSelectorItem);
    }
}
