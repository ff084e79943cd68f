/*
 * Contract for the filter toolbar item that adds only a read-only title to IToolbarItemViewModel.
 */
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    public interface IStrategyProvidersFilterToolbarItemViewModel : IToolbarItemViewModel
    {
        string Title { get; }
    }
}
