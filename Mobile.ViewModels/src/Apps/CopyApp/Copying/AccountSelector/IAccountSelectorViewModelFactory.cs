/*
 * Creates account selector view models whose account list is limited by a repository filter over
 * trader accounts.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector
{
    public interface IAccountSelectorViewModelFactory
    {
        IAccountSelectorViewModel Create(IRepositoryItemsFilter<ICIdTraderAccount> itemsFilter);
    }
}
