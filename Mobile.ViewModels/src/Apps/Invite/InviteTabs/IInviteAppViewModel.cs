/*
 * Invite app page: tabbed, without back stack or trade tabs below, with Android-specific back
 * handling from its base interfaces, a help command and a help button flag. The enum lists the
 * four invite tabs.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.Invite.InviteTabs
{
    public interface IInviteAppViewModel : ITabbedPageViewModel, IAppViewModel, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, IDroidSpecificCustomBackPressedHandlerViewModel
    {
        [NotNull] IMobileCommand ShowHelpCommand { get; }
        bool IsHelpButtonVisible { get; }
    }

    public enum InviteTabs
    {
        InviteLink,
        Settings,
        Partner,
        InvitedTraders
    }
}
