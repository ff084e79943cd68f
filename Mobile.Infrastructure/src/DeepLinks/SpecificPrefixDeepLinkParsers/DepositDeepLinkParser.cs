/*
 * Turns a deposit link into a navigation back stack by asking the funds management back-stack
 * service for one with the deposits tab requested. Neither the link text nor its query is read;
 * only the cancellation token is passed on.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    /// <summary>
    /// A "deposit" link opens funds management on the deposit tab (the funds operation tab of
    /// Elronex brokers is the same tab).
    /// </summary>
    public sealed class DepositDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        private readonly IFundsManagementBackStackService _fundsManagementBackStackService;

        public DepositDeepLinkParser(IFundsManagementBackStackService fundsManagementBackStackService, bool isElronexBroker)
        {
            _fundsManagementBackStackService = fundsManagementBackStackService;
        }

        protected override Task<IBackStackConfiguration> ParseInternal(string url, NameValueCollection _, IPublicCancellationToken publicCancellationToken)
        {
            // The service's task is returned without awaiting, so its result or failure reaches
            // the caller unchanged.
            return _fundsManagementBackStackService.GetAvailableBackStack(
                new FundsManagementViewModelParameters
                {
                    DesiredTabKind = FundsManagementTabKind.Deposits
                },
                publicCancellationToken);
        }
    }
}
