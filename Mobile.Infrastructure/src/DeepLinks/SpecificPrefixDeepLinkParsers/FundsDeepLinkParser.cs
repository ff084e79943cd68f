/*
 * Maps funds deep links to a funds-management back stack. A URI ending in funds/fundonline or
 * funds/withdrawal, with an optional trailing slash, selects the matching tab. The back stack
 * itself is obtained asynchronously from the injected IFundsManagementBackStackService. Any other
 * URI yields null.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class FundsDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "funds";
        private const string FundOnline = "fundonline";
        private const string Withdrawal = "withdrawal";

        /// <summary>
        /// Neither regex is anchored at the start, so only the tail of the URI has to match. The $
        /// anchor rejects anything after the segment, e.g. funds/withdrawal/x.
        /// </summary>
        private readonly Regex _fundOnlineLinkRegex = new Regex($"{Prefix}\\/{FundOnline}\\/?$");
        private readonly Regex _withdrawalLinkRegex = new Regex($"{Prefix}\\/{Withdrawal}\\/?$");
        private readonly IFundsManagementBackStackService _fundsManagementBackStackService;


        public FundsDeepLinkParser(IFundsManagementBackStackService fundsManagementBackStackService)
        {
            _fundsManagementBackStackService = fundsManagementBackStackService;
        }

        protected override async Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken publicCancellationToken)
        {
            if (_fundOnlineLinkRegex.IsMatch(uri))
                return await _fundsManagementBackStackService.GetAvailableBackStack(
                    new FundsManagementViewModelParameters {DesiredTabKind = FundsManagementTabKind.FundOnline},
                    publicCancellationToken);

            if (_withdrawalLinkRegex.IsMatch(uri))
                return await _fundsManagementBackStackService.GetAvailableBackStack(
                    new FundsManagementViewModelParameters {DesiredTabKind = FundsManagementTabKind.Withdrawal},
                    publicCancellationToken);

            // Null reports that this parser did not recognise the URI; the query collection is
            // never read.
            return null;
        }
    }
}
