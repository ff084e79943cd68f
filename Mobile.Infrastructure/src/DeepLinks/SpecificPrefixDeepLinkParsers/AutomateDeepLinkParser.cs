/*
 * Maps every URL given to ParseInternal to the automate app's back stack. It ignores the URL text,
 * the query values and cancellation, and returns an already completed task.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    /// <summary>An "algo" link opens the automate app.</summary>
    public sealed class AutomateDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        protected override Task<IBackStackConfiguration> ParseInternal(string url, NameValueCollection _, IPublicCancellationToken __)
        {
            return Task.FromResult(BackStackConfigurationFactory.AutomateApp.Create());
        }
    }
}
