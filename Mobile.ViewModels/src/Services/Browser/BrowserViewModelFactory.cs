/*
 * Builds in-app browser view models and passes each the navigation service and view interaction
 * factory it holds. Create returns a plain BrowserViewModel. CreateForOAuth returns an
 * OAuthBrowserViewModel that also gets the network state provider and the web view error screen
 * service. Only the OAuth variant uses those two extra dependencies.
 */
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;

using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ErrorScreens;
using Mobile.Domain.Network;

namespace Mobile.ViewModels.Services.Browser
{
    [Export(InstanceKind.Singleton, typeof(IBrowserViewModelFactory))]
    public class BrowserViewModelFactory : IBrowserViewModelFactory
    {
        private readonly INavigationService _navigationService;
        private readonly INetworkStateProvider _networkStateProvider;
        private readonly IFactory<IViewInteraction> _viewInteractionFactory;
        private readonly IWebViewErrorScreenService _webViewErrorScreenService;

        public BrowserViewModelFactory(
            INavigationService navigationService,
            INetworkStateProvider networkStateProvider,
            IFactory<IViewInteraction> viewInteractionFactory,
            IWebViewErrorScreenService webViewErrorScreenService)
        {
            _navigationService = navigationService;
            _networkStateProvider = networkStateProvider;
            _viewInteractionFactory = viewInteractionFactory;
            _webViewErrorScreenService = webViewErrorScreenService;
        }

        /// <summary>
        /// finishUrl defaults to null and is passed through unchanged. No argument is validated
        /// here.
        /// </summary>
        public IBrowserViewModel Create(string url, string title, string finishUrl = null)
        {
            return new BrowserViewModel(
                url,
                title,
                finishUrl,
                _navigationService,
                _viewInteractionFactory);
        }

        /// <summary>
        /// Each call returns a new view model and nothing is cached, so every navigation push gets
        /// its own instance.
        /// </summary>
        public IOAuthBrowserViewModel CreateForOAuth(string url, string title, string finishUrl = null)
        {
            return new OAuthBrowserViewModel(
                url,
                title,
                finishUrl,
                _navigationService,
                _networkStateProvider,
                _viewInteractionFactory,
                _webViewErrorScreenService);
        }
    }
}
