/*
 * Filter for the account selector: all accounts, which is the factory's default, or live accounts
 * only.
 */
namespace Mobile.ViewModels.Accounts.Selector
{
    public enum AccountSelectorFilterType
    {
        AllAccounts = 0,
        Live = 1,
    }
}
