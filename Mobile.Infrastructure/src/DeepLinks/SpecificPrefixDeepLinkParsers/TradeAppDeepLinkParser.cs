/*
 * Opens the trade app on the tab fixed at construction, ignoring the URI and query parameters. It
 * never returns null, so every link routed to it succeeds, and each instance serves exactly one
 * tab.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	public class TradeAppDeepLinkParser : SpecificPrefixDeepLinkParserBase
	{
		private readonly TradeTabs _tabKind;

		public TradeAppDeepLinkParser(TradeTabs tabKind)
		{
			_tabKind = tabKind;
		}
		
		protected override Task<IBackStackConfiguration?> ParseInternal(string uri, NameValueCollection _, IPublicCancellationToken __)
		{
			var parameters = new TradeAppViewModelParameters
			{
				DesiredTabKind = _tabKind
			};

			return Task.FromResult(BackStackConfigurationFactory.TradeApp.Create(parameters));
		}
	}
}
