/*
 * Tab view model contract for the invite tab, adding no members to ITabViewModel.
 */
namespace Mobile.ViewModels.Apps.Invite
{
    public interface IInviteTabViewModel : Mobile.ViewModels.Base.Tabs.ITabViewModel
    {
    }
}
