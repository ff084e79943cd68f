/*
 * Settings tab of the invite app shown in a web view, with a help URL and a nullable current URL.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.WebView;

namespace Mobile.ViewModels.Apps.Invite.Settings
{
    public interface ISettingsTabViewModel : IInvitePageHelpButtonHolderTabViewModel, IWebViewContainer
    {
        [CanBeNull] string CurrentUrl { get; }
    }
}
