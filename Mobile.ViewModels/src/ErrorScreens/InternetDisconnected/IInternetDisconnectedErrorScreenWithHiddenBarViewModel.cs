
/*
 * Marker for the internet-disconnected error screen shown with a hidden bar.
 */
namespace Mobile.ViewModels.ErrorScreens.InternetDisconnected
{
    public interface IInternetDisconnectedErrorScreenWithHiddenBarViewModel
    {
    }
}
