/*
 * Item comparer for ITradingAccountViewModel that adds no members of its own.
 */
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Accounts
{
    public interface ITradingAccountsComparer : IItemsComparer<ITradingAccountViewModel>
    {
    }
}
