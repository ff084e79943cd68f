/*
 * Opens the OAuth variant of the in-app browser. It logs the request, asks the browser view model
 * factory for an OAuth view model and pushes that view model onto the navigation stack.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Browser
{
    [Export(InstanceKind.Singleton, typeof(IOAuthBrowserService))]
    public class OAuthBrowserService : IOAuthBrowserService
    {
        /// <summary>
        /// Logs under the BrowserServiceBase class name, so its entries carry that logger name.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BrowserServiceBase));
        private readonly IBrowserViewModelFactory _browserViewModelFactory;
        private readonly INavigationService _navigationService;

        public OAuthBrowserService(INavigationService navigationService,
            IBrowserViewModelFactory browserViewModelFactory)
        {
            _navigationService = navigationService;
            _browserViewModelFactory = browserViewModelFactory;
        }

        public void OpenBrowser(string url, string title, string finishUrl = null)
        {
            // Same steps as BrowserServiceBase.OpenBrowser, except that it calls CreateForOAuth
            // instead of Create.
            _logger.Info($"Start open url: {url}. Title: {title.ToStringOrNullValue()}. FinishUrl: {finishUrl.ToStringOrNullValue()}");
            var viewModel = _browserViewModelFactory.CreateForOAuth(url, title, finishUrl);
            _navigationService.Push(viewModel);
        }
    }
}
