namespace Mobile.ViewModels.Apps.Invite
{
    public interface IInviteTabViewModel
    {
    }
}
