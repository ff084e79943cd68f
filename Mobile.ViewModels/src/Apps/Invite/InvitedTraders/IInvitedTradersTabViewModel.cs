using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.WebView;

namespace Mobile.ViewModels.Apps.Invite.InvitedTraders
{
    public interface IInvitedTradersTabViewModel : IInvitePageHelpButtonHolderTabViewModel, ITitleAndBadgeProvider, IWebViewContainer,
        ITabViewModelWithActiveState
    {
        /// <summary>
        /// May be null. This tab also supplies a title and a badge; opening it clears the badge.
        /// </summary>
        [CanBeNull] string CurrentUrl { get; }
    }
}
