using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    /// <summary>
    /// An "accounts" link opens the trading accounts above the Trade app. Elronex brokers manage
    /// accounts on their own site, so there the link is invalid.
    /// </summary>
    public sealed class AccountsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        private readonly bool _isElronexBroker;

        public AccountsDeepLinkParser(bool isElronexBroker)
        {
            _isElronexBroker = isElronexBroker;
        }

        protected override Task<IBackStackConfiguration> ParseInternal(string url, NameValueCollection _, IPublicCancellationToken __)
        {
            return Task.FromResult(_isElronexBroker ? null : BackStackConfigurationFactory.TradeApp.Create<TradingAccountsViewModel>());
        }
    }
}
