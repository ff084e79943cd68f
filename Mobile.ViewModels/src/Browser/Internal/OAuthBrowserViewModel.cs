/*
 * Browser page that can show an error screen after a failed page load. ShowErrorScreenCommand
 * picks the screen from the current network state. The screen's result then decides whether the
 * view is asked to reload the URL or the page is disposed and closed.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.Network;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.ErrorScreens;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Browser.Internal
{
	[Export(InstanceKind.NonShared, typeof(IOAuthBrowserViewModel))]
	public class OAuthBrowserViewModel : BrowserViewModel, IOAuthBrowserViewModel
	{
		public OAuthBrowserViewModel(string initialUrl, string title, string finishUrl, 
			INavigationService navigationService, INetworkStateProvider networkStateProvider, 
			IFactory<IViewInteraction> viewInteractionFactory, IWebViewErrorScreenService webViewErrorScreenService) : base(initialUrl, title, finishUrl,
			navigationService, viewInteractionFactory)
		{
			_navigationService = navigationService;
			_networkStateProvider = networkStateProvider;
			_webViewErrorScreenService = webViewErrorScreenService;
			RefreshUrlInteraction = viewInteractionFactory.Create();
			_title = title;
			ShowErrorScreenCommand = new AsyncMobileRelayCommand(ShowErrorScreen);
		}

		public IMobileCommand ShowErrorScreenCommand { get; }

		public IViewInteraction RefreshUrlInteraction { get; }

		private async Task ShowErrorScreen()
		{
			// Only NetworkState.Disconnected selects the internet screen; every other state is
			// shown as the site being unavailable, and both screens use the title given at
			// construction.
			var needRetryToLoad = _networkStateProvider.NetworkState == NetworkState.Disconnected 
				? await _webViewErrorScreenService.ShowInternetDisconnectedErrorScreen(_title)
				: await _webViewErrorScreenService.ShowBrokerSiteIsNotAvailableErrorScreen(_title);
			// True requests a reload through RefreshUrlInteraction; false closes this page the
			// same way reaching the finish URL does.
			if (needRetryToLoad)
			{
				RefreshUrlInteraction.Request();
			}
			else
			{
				_navigationService.TryDisposeAndClose(this);
			}
		}

		public override void Dispose()
		{
			// The command is disposed before the base disposes its fields.
			ShowErrorScreenCommand?.Dispose();
			base.Dispose();
		}

		private readonly INavigationService _navigationService;
		private readonly INetworkStateProvider _networkStateProvider;
		private readonly string _title;
		private readonly IWebViewErrorScreenService _webViewErrorScreenService;
	}
}
