/*
 * Builds one checkbox tree group from a title and any number of filter options, which callers can
 * pass inline through the params array.
 */
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IFilterGroupViewModelFactory
    {
        ICheckBoxTreeGroupViewModel Create(string title, params IFilterOption[] options);
    }
}
