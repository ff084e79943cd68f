/*
 * Init parameters for the invite app; the Partner tab is requested unless the caller changes
 * DesiredTabKind.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.Invite.InviteTabs
{
    public class InviteAppViewModelParameters : TabbedViewModelInitParameters<InviteTabs>
    {
        public InviteAppViewModelParameters()
        {
            DesiredTabKind = InviteTabs.Partner;
        }
    }

}
