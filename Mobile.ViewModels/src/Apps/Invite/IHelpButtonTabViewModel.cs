/*
 * Invite tab view model that also exposes a URL for its help button.
 */
namespace Mobile.ViewModels.Apps.Invite
{
    public interface IHelpButtonTabViewModel : IInviteTabViewModel
    {
        string HelpUrl { get; }
    }
}
