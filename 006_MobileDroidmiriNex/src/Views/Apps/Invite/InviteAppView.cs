using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.Invite.InviteTabs;

namespace Mobile.Droid.miriNex.Views.Apps.Invite
{
    /// <summary>The invite app: its tabs (invite link, settings, partner, invited traders) in a pager.</summary>
    public class InviteAppView : BaseFullScreenTabbedFragment<IInviteAppViewModel>
    {
    }
}
