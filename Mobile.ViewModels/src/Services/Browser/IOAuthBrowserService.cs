/*
 * Mirrors the signature of IBrowserService.OpenBrowser, without any async variants.
 */
namespace Mobile.ViewModels.Services.Browser
{
    public interface IOAuthBrowserService
    {
        void OpenBrowser(string url,
                         string title,
                         string finishUrl = null);
    }
}
