/*
 * Creates browser view models, either plain or OAuth, from the same URL, title and optional finish
 * URL.
 */
using Mobile.ViewModels.Browser.Internal;

namespace Mobile.ViewModels.Services.Browser
{
    public interface IBrowserViewModelFactory
    {
        IBrowserViewModel Create(string url,
                                 string title,
                                 string finishUrl = null);

        /// <summary>
        /// Takes the same parameters as Create; only the returned type differs.
        /// </summary>
        IOAuthBrowserViewModel CreateForOAuth(string url,
                                              string title,
                                              string finishUrl = null);
    }
}
