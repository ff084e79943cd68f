/*
 * Base for browser services. OpenBrowser logs the request, builds an in-app browser view model
 * through the factory and pushes it onto the navigation stack. Opening an external or
 * system-preferred browser is left to subclasses.
 */
using System.Threading.Tasks;

using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Browser
{
    public abstract class BrowserServiceBase : IBrowserService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BrowserServiceBase));
        private readonly IBrowserViewModelFactory _browserViewModelFactory;
        private readonly INavigationService _navigationService;

        protected BrowserServiceBase(INavigationService navigationService,
            IBrowserViewModelFactory browserViewModelFactory)
        {
            _navigationService = navigationService;
            _browserViewModelFactory = browserViewModelFactory;
        }

        public void OpenBrowser(string url, string title, string finishUrl = null)
        {
            // The title and finishUrl may be null, so both go through ToStringOrNullValue before
            // being logged. The URL itself is interpolated directly.
            _logger.Info($"Start open url: {url}. Title: {title.ToStringOrNullValue()}. FinishUrl: {finishUrl.ToStringOrNullValue()}");
            var viewModel = _browserViewModelFactory.Create(url, title, finishUrl);
            _navigationService.Push(viewModel);
        }

        public abstract Task OpenExternalBrowser(string url);

        public abstract Task OpenSystemPreferredBrowser(string url);
    }
}
