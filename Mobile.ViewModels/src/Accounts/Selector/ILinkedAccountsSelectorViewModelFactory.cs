/*
 * Creates a selector; without an argument it lists all accounts.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    public interface ILinkedAccountsSelectorViewModelFactory
    {
        ILinkedAccountsSelectorViewModel Create(AccountSelectorFilterType filterType = AccountSelectorFilterType.AllAccounts);
    }
}
