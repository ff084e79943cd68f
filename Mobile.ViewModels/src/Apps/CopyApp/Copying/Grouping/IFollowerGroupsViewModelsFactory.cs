/*
 * Creates both grouping levels: broker view models from broker selector items, and expandable
 * parent account view models from trader accounts.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    public interface IFollowerGroupsViewModelsFactory
    {
        IBrokerViewModel CreateBrokerViewModel(BrokerAccountSelectorItem accountSelectorItem);
        IExpandableParentAccountViewModel CreateExpandableParentAccountViewModel(ICIdTraderAccount account);
    }
}
