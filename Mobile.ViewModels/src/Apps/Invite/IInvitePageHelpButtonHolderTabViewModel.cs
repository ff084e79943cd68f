/*
 * Invite tab that carries a non-null help URL for its help button.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.Invite
{
    public interface IInvitePageHelpButtonHolderTabViewModel : IInviteTabViewModel
    {
        [NotNull] string HelpUrl { get; }
    }
}
