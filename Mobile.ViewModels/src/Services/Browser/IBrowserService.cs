/*
 * Opens a URL with a title and an optional finish URL, or asynchronously in an external or
 * system-preferred browser.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Browser
{
    public interface IBrowserService
    {
        void OpenBrowser(string url,
                         string title,
                         string finishUrl = null);

        Task OpenExternalBrowser(string url);

        Task OpenSystemPreferredBrowser(string url);
    }
}
