/*
 * Navigates to the manage profile page; it takes no parameters and returns nothing.
 */
namespace Mobile.ViewModels.Apps.Invite.WebViewInteractionServices
{
    public interface INavigateToManageProfileService
    {
        void Navigate();
    }
}
