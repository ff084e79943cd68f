/*
 * Top-level copy app page with no back stack and no trade tabs below, plus a Droid-specific custom
 * back-pressed handler. It exposes a help navigation command and two visibility flags.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp
{
    public interface ICopyAppViewModel : IAppViewModel, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, IDroidSpecificCustomBackPressedHandlerViewModel
    {
        Commands.Navigation.INavigationCommand ShowHelpCommand { get; }
        bool ShowNotAvailableForSharedAccounts { get; }
        bool IsCopyHelpButtonVisible { get; }
    }
}
