/*
 * Maps price-alerts deep links to the trade app. A URI ending in price-alerts opens the
 * price-alerts tab through the factory. Otherwise, a URI containing price-alerts/create yields a
 * two-entry stack with the price-alerts tab beneath CreateNewAlertViewModel, carrying any symbol
 * given after the create segment. Null means neither pattern matched.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class PriceAlertsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "price-alerts";
        public const string Create = "create";
        private const string SymbolGroupName = "symbol";

        /// <summary>
        /// The optional group captures everything after create/, so price-alerts/create/BTCUSD
        /// gives BTCUSD. Without the slash the group takes no part in the match, and its Value is
        /// the empty string.
        /// </summary>
        private readonly Regex _createPriceAlertsTabDeepLinkRegex =
            new Regex($"{Prefix}\\/{Create}(\\/(?<{SymbolGroupName}>.*))?");

        private readonly Regex _mainPriceAlertsTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken __)
        {
            // The main check runs first. Its end anchor means a create URI never matches it, so
            // the create regex decides those links.
            return Task.FromResult(TryParseMainPriceAlertsTabDeepLink(uri) ?? TryParseCreatePriceAlertDeepLink(uri));
        }

        private IBackStackConfiguration TryParseMainPriceAlertsTabDeepLink(string uri)
        {
            if (!_mainPriceAlertsTabDeepLinkRegex.IsMatch(uri))
                return null;

            return ComposeMainPriceAlertsTabLink();
        }

        private IBackStackConfiguration TryParseCreatePriceAlertDeepLink(string uri)
        {
            var match = _createPriceAlertsTabDeepLinkRegex.Match(uri);

            if (!match.Success)
                return null;

            return ComposeCreatePriceAlertLink(match.Groups[SymbolGroupName].Value);
        }

        private static IBackStackConfiguration ComposeMainPriceAlertsTabLink()
        {
            var parameters = new TradeAppViewModelParameters
            {
                DesiredTabKind = TradeTabs.PriceAlerts
            };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }

        private static IBackStackConfiguration ComposeCreatePriceAlertLink(string symbolName)
        {
            var createNewAlertViewModelParameters = new CreateNewAlertViewModelParameters();

            // SymbolName is assigned only when the captured text passes HasChars; otherwise the
            // alert form keeps its default symbol.
            if (symbolName.HasChars())
                createNewAlertViewModelParameters.SymbolName = symbolName;

            // The stack lists the trade app on its price-alerts tab first and the alert form
            // second, so that tab is the entry beneath the form.
            return new BackStackConfiguration(
                new BackStackConfigurationItem(typeof(TradeAppViewModel),
                    new TradeAppViewModelParameters(TradeTabs.PriceAlerts)),
                new BackStackConfigurationItem(typeof(CreateNewAlertViewModel), createNewAlertViewModelParameters));
        }
    }
}
