/*
 * Reads a deal id from a link ending in "deal/{digits}", with an optional trailing slash. It
 * builds a back stack with the deal details on top of the trade app. Links without a parsable id
 * give null.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    /// <summary>"deal/{id}" opens the deal's details above the Trade app; other deal links are invalid.</summary>
    public sealed class DealLinkParser : SpecificPrefixDeepLinkParserBase
    {
        private readonly Regex _dealLinkRegex = new Regex("deal\\/(?<id>\\d+)\\/?$");

        protected override Task<IBackStackConfiguration> ParseInternal(string url, NameValueCollection _, IPublicCancellationToken __)
        {
            var match = _dealLinkRegex.Match(url);
            // Digits that overflow long, such as twenty nines, fail TryParse and are treated like
            // a link that does not match.
            if (!match.Success || !long.TryParse(match.Groups["id"].Value, out var dealId))
                return Task.FromResult<IBackStackConfiguration>(null);

            return Task.FromResult(BackStackConfigurationFactory.TradeApp.Create<DealDetailsViewModel>(
                new DealDetailsViewModelParameters { DealId = dealId }));
        }
    }
}
