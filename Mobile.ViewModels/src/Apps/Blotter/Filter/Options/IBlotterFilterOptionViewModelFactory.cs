/*
 * Turns one filter option into a checkbox tree item view model.
 */
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public interface IBlotterFilterOptionViewModelFactory
    {
        ICheckBoxTreeItemViewModel Create(IFilterOption filterOption);
    }
}
