/*
 * Opens a URL in an external app, or in a browser otherwise.
 */
namespace Mobile.ViewModels.Services
{
    public interface IExternalAppUrlService
    {
        void OpenInExternalAppOrBrowser(string url);
    }
}
