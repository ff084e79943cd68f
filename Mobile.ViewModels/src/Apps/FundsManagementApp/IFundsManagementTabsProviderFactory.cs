/*
 * Creates a tabs provider for a chosen set: both tabs, deposits only, or withdrawal only.
 */
namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface IFundsManagementTabsProviderFactory
    {
        IFundsManagementTabsProvider Create(FundsManagementTabsSet fundsManagementTabsSet);
    }

    public enum FundsManagementTabsSet
    {
        Both,
        Deposits,
        Withdrawal
    }
}
