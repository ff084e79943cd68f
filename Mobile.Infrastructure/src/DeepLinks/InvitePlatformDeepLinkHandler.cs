/*
 * Turns a platform web link into a back stack configuration. The link must share the host and path
 * prefix of the build's web address; the rest of the path picks the copy app with a strategy or
 * the automate app with an algorithm. Parsing is synchronous and the cancellation token is
 * ignored.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Apps.Automate;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks
{
	/// <summary>
	/// Opens the links the share service builds on the platform's web address: "copy/strategy/{id}"
	/// opens the strategy in the copy app and "algo/{id}" the algorithm in the automate app. Other
	/// links give null.
	/// </summary>
	public class InvitePlatformDeepLinkHandler : IInvitePlatformDeepLinkHandler
	{
		/// <summary>
		/// Anchored patterns accept only digits with an optional trailing slash; e.g.
		/// copy/strategy/42 matches, copy/strategy/42/x does not.
		/// </summary>
		private static readonly Regex _strategyRegex = new Regex("^copy/strategy/(\\d+)/?$");
		private static readonly Regex _algoRegex = new Regex("^algo/(\\d+)/?$");

		private readonly IBuildConfiguration _buildConfiguration;

		public InvitePlatformDeepLinkHandler(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		public Task<IBackStackConfiguration> HandleAsync(string link, IPublicCancellationToken publicCancellationToken)
		{
			return Task.FromResult(TryParse(link));
		}

		private IBackStackConfiguration TryParse(string link)
		{
			// The host is compared case-insensitively and the path by prefix; the query and
			// fragment are never looked at.
			if (!Uri.TryCreate(link, UriKind.Absolute, out var uri) ||
				!Uri.TryCreate(_buildConfiguration.MiriNexWebUrl, UriKind.Absolute, out var platformUri) ||
				!string.Equals(uri.Host, platformUri.Host, StringComparison.OrdinalIgnoreCase) ||
				!uri.AbsolutePath.StartsWith(platformUri.AbsolutePath, StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}

			// E.g. base path /app and link path /app/algo/7/ leave algo/7 after the prefix is cut
			// and the slashes trimmed.
			var path = uri.AbsolutePath.Substring(platformUri.AbsolutePath.Length).Trim('/');

			var strategyMatch = _strategyRegex.Match(path);
			// A run of digits too long for a long fails TryParse here, falls through to the algo
			// check and ends as null.
			if (strategyMatch.Success && long.TryParse(strategyMatch.Groups[1].Value, out var strategyId))
			{
				return BackStackConfigurationFactory.CopyApp.CreateWithStrategy(strategyId);
			}

			var algoMatch = _algoRegex.Match(path);
			if (algoMatch.Success && long.TryParse(algoMatch.Groups[1].Value, out var algorithmId))
			{
				return BackStackConfigurationFactory.AutomateApp.Create(new AutomateAppViewModelParameters(algorithmId));
			}

			return null;
		}
	}
}
