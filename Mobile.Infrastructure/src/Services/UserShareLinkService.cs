/*
 * Builds share links into the configured web site and hands them to IShareLinkService with a fixed
 * invite text. Each URL getter resolves a path against MiriNexWebUrl. It then appends the
 * logged-in user's URL-encoded nickname as the "u" parameter through
 * IAddParametersToUrlServiceIfNeeded. The Share methods differ only in which getter builds the
 * URL.
 */
using System;
using System.Threading.Tasks;
using System.Web;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Automate;
using Mobile.Domain.Chart.SharedCharts;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Instrumentation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services
{
	[Export(InstanceKind.PerThread, typeof(IUserShareLinkService))]
	public class UserShareLinkService : ReadyStatusWrapper, IUserShareLinkService
	{
		public const string NicknameParameterKey = "u";

		private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICIdMainConnectionStatusProvider _loggedInUserService;
		private readonly IShareLinkService _shareLinkService;

		/// <summary>
		/// The ready status comes from the main connection status provider, which also supplies the
		/// logged-in user.
		/// </summary>
		public UserShareLinkService(ICIdMainConnectionStatusProvider loggedInUserService, IShareLinkService shareLinkService, IBuildConfiguration buildConfiguration, IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded)
			: base(loggedInUserService)
		{
			_loggedInUserService = loggedInUserService;
			_shareLinkService = shareLinkService;
			_buildConfiguration = buildConfiguration;
			_addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
		}

		public string GetPlatformUrl()
		{
			// new Uri throws if the configured value is not an absolute URI. AbsoluteUri gives the
			// normalized form, so a bare host gains a trailing slash.
			var url = new Uri(_buildConfiguration.MiriNexWebUrl);

			var urlWithParameters = _addParametersToUrlServiceIfNeeded.AddParametersWithoutTrimmingUrl(url.AbsoluteUri,
				(NicknameParameterKey, GetEncodedNickname()));

			return urlWithParameters;
		}

		private string GetEncodedNickname()
		{
			// Null when no user is logged in, since UrlEncode returns null for null. Spaces become
			// plus signs, so a nickname "a b" is sent as "a+b".
			return HttpUtility.UrlEncode(_loggedInUserService.LoggedInUser?.Nickname);
		}

		public string GetStrategyUrl(IStrategyProvider strategyProvider)
		{
			var url = new Uri(_buildConfiguration.MiriNexWebUrl);
			url = new Uri(url, $"copy/strategy/{strategyProvider.Id}/");

			var urlWithParameters = _addParametersToUrlServiceIfNeeded.AddParametersWithoutTrimmingUrl(url.AbsoluteUri,
				(NicknameParameterKey, GetEncodedNickname()));

			return urlWithParameters;
		}

		public string GetSharedChartUrl(ISharedChart sharedChart)
		{
			var url = new Uri(_buildConfiguration.MiriNexWebUrl);
			url = new Uri(url, $"streams/{sharedChart.Id}/");

			var urlWithParameters = _addParametersToUrlServiceIfNeeded.AddParametersWithoutTrimmingUrl(url.AbsoluteUri,
				(NicknameParameterKey, GetEncodedNickname()));

			return urlWithParameters;
		}

		public string GetAutomateUrl(AlgoInfo algoInfo)
		{
			var url = new Uri(_buildConfiguration.MiriNexWebUrl);
			// Unlike the strategy and chart paths, this path has no trailing slash.
			url = new Uri(url, $"algo/{algoInfo.AlgorithmId}");

			var urlWithParameters = _addParametersToUrlServiceIfNeeded.AddParametersWithoutTrimmingUrl(url.AbsoluteUri,
				(NicknameParameterKey, GetEncodedNickname()));

			return urlWithParameters;
		}

		public async Task SharePlatform()
		{
			var url = GetPlatformUrl();

			// The invite text is the three localized parts joined with no separator; each Share
			// method builds the same text.
			var text = MobileStrings.ShareYourInviteLinkText1_3 +
					   MobileStrings.ShareYourInviteLinkText2_3 +
					   MobileStrings.ShareYourInviteLinkText3_3;

			await _shareLinkService.Share(url, text);
		}

		public async Task ShareStrategy(IStrategyProvider strategyProvider)
		{
			var url = GetStrategyUrl(strategyProvider);

			var text = MobileStrings.ShareYourInviteLinkText1_3 +
					   MobileStrings.ShareYourInviteLinkText2_3 +
					   MobileStrings.ShareYourInviteLinkText3_3;

			await _shareLinkService.Share(url, text);
		}

		public async Task ShareSharedChart(ISharedChart sharedChart)
		{
			var url = GetSharedChartUrl(sharedChart);

			var text = MobileStrings.ShareYourInviteLinkText1_3 +
					   MobileStrings.ShareYourInviteLinkText2_3 +
					   MobileStrings.ShareYourInviteLinkText3_3;

			await _shareLinkService.Share(url, text);
		}

		/// <summary>
		/// Returns the share task directly instead of awaiting it; callers still see the same
		/// completion.
		/// </summary>
		public Task ShareAutomate(AlgoInfo algoInfo)
		{
			var url = GetAutomateUrl(algoInfo);

			var text = MobileStrings.ShareYourInviteLinkText1_3 +
					   MobileStrings.ShareYourInviteLinkText2_3 +
					   MobileStrings.ShareYourInviteLinkText3_3;

			return _shareLinkService.Share(url, text);
		}
	}
}
