/*
 * Declares the no-internet error screen: header, description, a separate bullet-list text and
 * retry-button text, with retry inherited from ITryAgainScreen.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.ErrorScreens.InternetDisconnected
{
    public interface IInternetDisconnectedErrorScreenViewModel : ITryAgainScreen, IConnectionIndependentPageViewModel
    {
        string Header { get; }
        string Description { get; }
        string DescriptionBulletList { get; }
        string TryAgainButtonText { get; }
    }
}
