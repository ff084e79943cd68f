/*
 * Shows either of two web-view error screens for a title; each call returns an awaitable bool.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.ErrorScreens
{
    public interface IWebViewErrorScreenService
    {
        Task<bool> ShowInternetDisconnectedErrorScreen(string title);
        Task<bool> ShowBrokerSiteIsNotAvailableErrorScreen(string title);
    }
}
