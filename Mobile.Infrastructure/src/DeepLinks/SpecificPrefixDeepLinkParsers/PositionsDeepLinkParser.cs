/*
 * Turns positions deep links into trade-app back stacks. A URI containing
 * positions/<digits>/modify builds a two-entry stack: the trade app on its positions tab, then the
 * modify-position screen on its Tp_And_Sl tab. A URI ending in positions opens the positions tab
 * alone. The modify form is tried first, and null means neither pattern matched.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public sealed class PositionsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "positions";
        private const string RegexIdToken = "RegexIdToken";

        private readonly Regex _mainPositionsTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");

        /// <summary>
        /// This regex is not anchored at either end, and \d* accepts an empty id, so
        /// positions//modify also matches and reaches the composer with an empty string.
        /// </summary>
        private readonly Regex _modifyPositionDeepLinkRegex =
            new Regex($"{Prefix}\\/(?<{RegexIdToken}>\\d*)\\/modify");

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken __)
        {
            return Task.FromResult(TryParseModifyPositionDeepLink(uri) ?? TryParseMainPositionsTabDeepLink(uri));
        }

        private IBackStackConfiguration TryParseModifyPositionDeepLink(string uri)
        {
            var match = _modifyPositionDeepLinkRegex.Match(uri);

            if (!match.Success)
                return null;

            var positionId = match.Groups[RegexIdToken].Value;

            return ComposeModifyPositionLink(positionId);
        }

        private IBackStackConfiguration TryParseMainPositionsTabDeepLink(string uri)
        {
            if (!_mainPositionsTabDeepLinkRegex.IsMatch(uri))
                return null;

            return ComposeMainPositionsTabLink();
        }

        private static IBackStackConfiguration ComposeMainPositionsTabLink()
        {
            var parameters = new TradeAppViewModelParameters
            {
                DesiredTabKind = TradeTabs.Positions
            };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }

        private IBackStackConfiguration ComposeModifyPositionLink(string positionId)
        {
            var modifyPositionParameters = new ModifyPositionTabbedViewModelParameters
            {
                DesiredTabKind = ModifyPositionTabs.Tp_And_Sl
            };

            // PositionId is set only for non-empty text that parses as a long. For example, 42
            // sets 42, while an empty capture or a 20-digit id that overflows long leaves it at
            // its default.
            if (positionId.HasChars()
                && long.TryParse(positionId, out var longPositionId))
                modifyPositionParameters.PositionId = longPositionId;

            // The stack lists the trade app on its positions tab first and the modify screen
            // second, so the positions tab is the entry beneath the modify screen.
            return new BackStackConfiguration(
                new BackStackConfigurationItem(typeof(TradeAppViewModel),
                    new TradeAppViewModelParameters(TradeTabs.Positions)),
                new BackStackConfigurationItem(typeof(ModifyPositionTabbedViewModel), modifyPositionParameters));
        }
    }
}
