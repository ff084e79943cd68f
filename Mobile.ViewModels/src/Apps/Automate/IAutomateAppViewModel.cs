/*
 * Singleton web-view app screen with dynamic menus, a toolbar and custom back handling. It exposes
 * a settable current URL, a help command with its enabled flag, and an interaction that resets all
 * web-view history.
 */
namespace Mobile.ViewModels.Apps.Automate
{
    using Base;
    using Base.TabToolbarItems;
    using Controls.WebView;
    using Core.Binding.Core;
    using Core.Binding.Interaction;

    public interface IAutomateAppViewModel :
        IAllPlatformsCustomBackPressedHandlerViewModel,
        INavigatableViewModel,
        IAppViewModelWithDynamicMenus,
        IScreenWithToolbar,
        IWebViewContainer,
        ISingletonNavigatableViewModel
    {
        string CurrentUrl { get; set; }
        bool IsHelpEnable { get; }
        IMobileCommand HelpCommand { get; }
        IViewInteraction ResetAllWebViewHistoryViewInteraction { get; }
    }
}
