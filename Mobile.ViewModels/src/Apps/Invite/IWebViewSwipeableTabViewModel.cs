/*
 * Tab view model carrying a settable flag that disables horizontal scrolling.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.Invite
{
    public interface IWebViewSwipeableTabViewModel : ITabViewModel
    {
        bool IsHorizontalScrollDisabled { get; set; }
    }
}
