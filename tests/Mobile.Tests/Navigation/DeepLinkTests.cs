/*
 * Feeds sample links, on both the https scheme and the app's own scheme, through
 * UniversalDeepLinkParser and the DeepLinkParserFactory it asks for a parser. The test checks
 * which screen's view model ends each resulting back stack. Unknown paths, and unknown sub-paths
 * of a known family, must give null instead of a stack. The constructor builds one factory with
 * fakes for every dependency, enabling the copy app and giving funds links a stack to open.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.BrokerConfiguration;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.User;
using Mobile.Infrastructure.DeepLinks;
using Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories;
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;
using Mobile.Tests.Apps;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Xunit;
using LinkParser = Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser.UniversalDeepLinkParser;

namespace Mobile.Tests.Navigation
{
    /// <summary>The app's links, as the manifest's filter lets them in, through DeepLinkParserFactory to the screens they open.</summary>
    public class DeepLinkTests
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so each test gets a freshly built
        /// factory.
        /// </summary>
        private readonly DeepLinkParserFactory _factory;

        public DeepLinkTests()
        {
            var brokers = Fake.Of<IBrokerConfigurationRepository>(("CurrentBrokerConfiguration", Fake.Of<IBrokerConfiguration>(("IsCopyEnabled", true))));
            // GetAvailableBackStack answers with one FundsManagementViewModel entry carrying its
            // first argument as the parameter.
            var funds = Fake.Of<IFundsManagementBackStackService>(("GetAvailableBackStack", (Func<object[], object>)(args =>
                Task.FromResult<IBackStackConfiguration>(new BackStackConfiguration(new BackStackConfigurationItem(typeof(FundsManagementViewModel), args[0]))))));
            _factory = new DeepLinkParserFactory(Fake.Of<IBuildConfiguration>(), brokers, new ChatDeepLinkParser(),
                new Lazy<ITutorialStateMachine>(() => Fake.Of<ITutorialStateMachine>()), Fake.Of<ITutorialPersistenceService>(), funds,
                new MarketRangeViewModelMemento(), Fake.Of<IUserTimeOffsetService>(), new DeepLinkPrefixExtractor(), Fake.Of<IToastService>());
        }

        [Fact]
        public void One_link_of_each_parser_family_opens_its_screen()
        {
            // There is one link per parser family. The history and settings links use the custom
            // scheme, which must reach the same parsers as https.
            var links = new (string Link, string Screen)[]
            {
                ("https://app.brightmoor.example/watchlists", "TradeAppViewModel"),
                ("brightmoor://app.brightmoor.example/history", "TradeAppViewModel"),
                ("https://app.brightmoor.example/search", "FindAndAddSymbolTreeViewModel"),
                ("https://app.brightmoor.example/tutorial", "TradeAppViewModel"),
                ("https://app.brightmoor.example/price-alerts", "TradeAppViewModel"),
                ("https://app.brightmoor.example/accounts", "TradingAccountsViewModel"),
                ("https://app.brightmoor.example/positions", "TradeAppViewModel"),
                ("https://app.brightmoor.example/orders", "TradeAppViewModel"),
                ("https://app.brightmoor.example/symbols/EURUSD/info", "SymbolOverviewViewModel"),
                ("https://app.brightmoor.example/funds/withdrawal", "FundsManagementViewModel"),
                ("https://app.brightmoor.example/deposit", "FundsManagementViewModel"),
                ("https://app.brightmoor.example/chat", "ChatAppViewModel"),
                ("https://app.brightmoor.example/copy", "CopyAppViewModel"),
                ("https://app.brightmoor.example/deal/7", "DealDetailsViewModel"),
                ("https://app.brightmoor.example/invite", "InviteAppViewModel"),
                ("https://app.brightmoor.example/algo", "AutomateAppViewModel"),
                ("brightmoor://app.brightmoor.example/settings/alerts", "SettingsViewModel"),
            };

            var parser = new LinkParser(_factory);
            foreach (var (link, screen) in links)
            {
                var stack = parser.ParseAsync(link, PublicCancellationToken.None).GetAwaiter().GetResult();
                // The link is the failure message, so a null stack names the link that failed.
                Assert.True(stack != null, link);
                // Screens are compared by type name, and only the last entry of the stack is
                // checked.
                Assert.Equal(screen, stack.BackStack.Last().ViewModelType.Name);
            }

            // The signal family has no link above, so here the factory is asked for its parser by
            // prefix directly.
            Assert.IsType<SignalDeepLinkParser>(_factory.GetParser("/signal"));
        }

        [Fact]
        public void A_link_no_parser_knows_or_a_refused_one_is_no_screen()
        {
            var parser = new LinkParser(_factory);

            // No family knows /nowhere, so parsing returns null.
            Assert.Null(parser.ParseAsync("https://app.brightmoor.example/nowhere", PublicCancellationToken.None).GetAwaiter().GetResult());
            // The settings family is known but refuses an unknown sub-page, which also ends in
            // null.
            Assert.Null(parser.ParseAsync("https://app.brightmoor.example/settings/unknown", PublicCancellationToken.None).GetAwaiter().GetResult());
        }
    }
}
