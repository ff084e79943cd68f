/*
 * Names the blotter filter's toolbar item type; it adds no members to IToolbarItemViewModel.
 */
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    public interface IBlotterFilterToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
