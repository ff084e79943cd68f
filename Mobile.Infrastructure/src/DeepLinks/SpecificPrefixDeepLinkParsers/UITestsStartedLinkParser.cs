using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	public sealed class UITestsStartedLinkParser : SpecificPrefixDeepLinkParserBase
	{
		public const string Prefix = "uitestsstarted";
		
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IToastService _toastService;

		public UITestsStartedLinkParser(
			IBuildConfiguration buildConfiguration, IToastService toastService)
		{
			_buildConfiguration = buildConfiguration;
			_toastService = toastService;
		}

		protected override Task<IBackStackConfiguration?> ParseInternal(
			string uri, NameValueCollection queryParameters, IPublicCancellationToken publicCancellationToken)
		{
			// Has an effect only in builds that show test tools; the factory also registers this
			// prefix only in those builds.
			if (_buildConfiguration.ShowTestTools)
			{
				// Disable showing toasts, since they get in the way of clicking on various items in the UI
				_toastService.TurnOffForUITests();
			
				// Popups should also be closed not after some delay in UI Tests
				PopupNotificationConstants.RemoveAutoDismissIntervalsForUITests();
			}

			// Always null, so Parse always throws InvalidDeepLinkException after the side effects;
			// this link never navigates.
			return Task.FromResult<IBackStackConfiguration?>(null);
		}
	}
}
