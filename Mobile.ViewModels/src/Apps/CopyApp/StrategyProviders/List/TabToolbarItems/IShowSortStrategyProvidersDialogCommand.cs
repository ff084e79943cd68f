/*
 * Command interface for the sort dialog that adds no members to IMobileCommand.
 */
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems;
using Mobile.ViewModels.Services.Navigation;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List.TabToolbarItems
{
    public interface IShowSortStrategyProvidersDialogCommand : IMobileCommand
    {
    }
}
