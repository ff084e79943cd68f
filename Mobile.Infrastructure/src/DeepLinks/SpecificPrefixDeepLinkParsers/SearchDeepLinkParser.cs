/*
 * Ignores the URI and the query entirely. Every link routed to this parser opens the trade app
 * with FindAndAddSymbolTreeViewModel on top, created with null parameters, as an already-completed
 * task.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class SearchDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken __)
        {
            return Task.FromResult(
                BackStackConfigurationFactory.TradeApp.Create<FindAndAddSymbolTreeViewModel>(null));
        }
    }
}
