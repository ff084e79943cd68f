/*
 * Builds the checkbox tree group for trading accounts from the given mutable filter.
 */
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface ITradingAccountsFilterGroupFactory
    {
        ICheckBoxTreeGroupViewModel Create(IMutableFilter filter);
    }
}
