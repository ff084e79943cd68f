/*
 * Turns copy links into back stacks for the copy app, opened either at its start or at one
 * strategy. This happens only while the current broker configuration enables copy; otherwise every
 * link gives null. The strategy pattern is tried before the plain one. The configuration is read
 * on every call, so a change applies to the next link.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    /// <summary>
    /// "copy" opens the copy app and "copy/{strategyId}" the strategy; both are invalid while the
    /// broker has copy turned off.
    /// </summary>
    public sealed class CopyDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        private readonly Regex _strategyLinkRegex = new Regex("copy\\/(?<id>\\d+)\\/?$");
        private readonly Regex _copyLinkRegex = new Regex("copy\\/?$");
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        public CopyDeepLinkParser(IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        protected override Task<IBackStackConfiguration> ParseInternal(string url, NameValueCollection _, IPublicCancellationToken __)
        {
            IBackStackConfiguration result = null;
            if (_brokerConfigurationRepository.CurrentBrokerConfiguration.IsCopyEnabled)
            {
                var match = _strategyLinkRegex.Match(url);
                // An id too large for long fails TryParse and falls through to the plain check.
                // That check fails too, because the URL ends in digits, so the result is null.
                if (match.Success && long.TryParse(match.Groups["id"].Value, out var strategyId))
                    result = BackStackConfigurationFactory.CopyApp.CreateWithStrategy(strategyId);
                else if (_copyLinkRegex.IsMatch(url))
                    result = BackStackConfigurationFactory.CopyApp.Create();
            }

            return Task.FromResult(result);
        }
    }
}
