
/*
 * Marker for the broker-site-unavailable error screen shown with a hidden bar.
 */
namespace Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable
{
    public interface IBrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel
    {
    }
}
