/*
 * Declares the broker-site-unavailable error screen: header, description and retry-button texts
 * plus contact information, with retry inherited from ITryAgainScreen.
 */
using Core.GuiSettings.Model;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable
{
    public interface IBrokerSiteIsNotAvailableErrorScreenViewModel : ITryAgainScreen, IConnectionIndependentPageViewModel
    {
        string Header { get; }
        string Description { get; }
        string TryAgainButtonText { get; }
        ContactInformation ContactInformation { get; }
    }
}
