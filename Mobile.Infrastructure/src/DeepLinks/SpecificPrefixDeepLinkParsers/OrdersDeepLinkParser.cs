/*
 * Turns orders deep links into trade-app back stacks. A URI ending in orders opens the trade app
 * on its orders tab. Otherwise the market, stop and limit create-order regexes are tried in turn,
 * and the first match opens CreateOrderViewModel on that order type's tab, carrying any symbol
 * text that follows the action segment. All work is synchronous, and null means no pattern
 * matched.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class OrdersDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "orders";
        public const string CreateMarketOrder = "create-market-order";
        private const string SymbolGroupName = "symbol";
        private const string CreateLimitOrder = "create-limit-order";

        private const string CreateStopOrder = "create-stop-order";

        /// <summary>
        /// The create-order regexes are anchored at neither end, and the optional group captures
        /// everything after the action segment's slash. For example,
        /// orders/create-limit-order/EURUSD gives symbol EURUSD, while plain
        /// orders/create-limit-order leaves the group unmatched.
        /// </summary>
        private readonly Regex _createLimitOrderTabDeepLinkRegex =
            new Regex($"{Prefix}\\/{CreateLimitOrder}(\\/(?<{SymbolGroupName}>.*))?");

        private readonly Regex _createMarketOrderTabDeepLinkRegex =
            new Regex($"{Prefix}\\/{CreateMarketOrder}(\\/(?<{SymbolGroupName}>.*))?");

        private readonly Regex _createStopOrderTabDeepLinkRegex =
            new Regex($"{Prefix}\\/{CreateStopOrder}(\\/(?<{SymbolGroupName}>.*))?");


        /// <summary>
        /// Unlike the create-order patterns, this one requires the URI to end right after the
        /// prefix, with at most a trailing slash.
        /// </summary>
        private readonly Regex _mainOrdersTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");

        public OrdersDeepLinkParser()
        {
        }

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken __)
        {
            return Task.FromResult(TryParseMainOrdersTabDeepLink(uri) ?? TryParseCreateOrderDeepLink(uri));
        }

        private IBackStackConfiguration TryParseMainOrdersTabDeepLink(string uri)
        {
            if (!_mainOrdersTabDeepLinkRegex.IsMatch(uri))
                return null;

            return ComposeMainOrdersTabLink();
        }

        private IBackStackConfiguration TryParseCreateOrderDeepLink(string uri)
        {
            // The ?? chain stops at the first non-null result. If a URI contains several action
            // segments, market therefore wins over stop, and stop wins over limit.
            return TryParseCreateMarketOrderDeepLink(uri) ?? TryParseCreateStopOrderDeepLink(uri) ??
                TryParseCreateLimitOrderDeepLink(uri);
        }

        private IBackStackConfiguration TryParseCreateMarketOrderDeepLink(string uri)
        {
            return TryParseCreateOrderDeepLink(uri, _createMarketOrderTabDeepLinkRegex, CreateOrderTabKind.Market);
        }

        private IBackStackConfiguration TryParseCreateStopOrderDeepLink(string uri)
        {
            return TryParseCreateOrderDeepLink(uri, _createStopOrderTabDeepLinkRegex, CreateOrderTabKind.Stop);
        }

        private IBackStackConfiguration TryParseCreateLimitOrderDeepLink(string uri)
        {
            return TryParseCreateOrderDeepLink(uri, _createLimitOrderTabDeepLinkRegex, CreateOrderTabKind.Limit);
        }

        private IBackStackConfiguration TryParseCreateOrderDeepLink(string uri, Regex regex,
            CreateOrderTabKind tabKind)
        {
            var match = regex.Match(uri);

            if (!match.Success)
                return null;

            // When the optional group took no part in the match, its Value is the empty string
            // rather than null, so the composer always receives a string.
            var symbolName = match.Groups[SymbolGroupName].Value;

            return ComposeCreateOrderLink(tabKind, symbolName);
        }

        private static IBackStackConfiguration ComposeMainOrdersTabLink()
        {
            var parameters = new TradeAppViewModelParameters
            {
                DesiredTabKind = TradeTabs.Orders
            };

            return BackStackConfigurationFactory.TradeApp.Create(parameters);
        }

        private static IBackStackConfiguration ComposeCreateOrderLink(CreateOrderTabKind tabKind, string symbolName)
        {
            var createOrderParameters = new CreateOrderViewModelParameters();

            // SymbolName is assigned only when the captured text passes HasChars; otherwise the
            // parameter object keeps its default symbol.
            if (symbolName.HasChars())
                createOrderParameters.SymbolName = symbolName;

            createOrderParameters.DesiredTabKind = tabKind;

            // The tab kind tells the create-order screen which order type to show first inside the
            // trade-app stack the factory builds.
            return BackStackConfigurationFactory.TradeApp.Create<CreateOrderViewModel>(createOrderParameters);
        }
    }
}
