/*
 * Maps paths under the symbols prefix to screens. The bare prefix opens the watchlists tab, add
 * opens it with the add-symbol command, filter opens the find-and-add symbol tree, and any other
 * tail opens the symbol overview on its order form tab. ParseInternal tries the matchers in a
 * fixed order and takes the first non-null result. The order matters because the last, catch-all
 * pattern also matches every earlier form.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	/// <summary>
	/// Deep link formats that are parsed:
	/// 1) symbols/[symbol]/info
	/// 2) symbols/add/ (shows the addition pop-up panel)
	/// 2) symbols/filter/ (shows the panel to search for a symbol)
	/// </summary>
	public class SymbolDeepLinkParser : SpecificPrefixDeepLinkParserBase
	{
		public const string Prefix = "symbols";
		private const string SymbolInfo = "info";
		private const string AddSymbolsToWatchList = "add";
		private const string Filter = "filter";
		private const string SymbolGroupName = "symbol";

		private readonly Regex _addSymbolsToWatchListRegex = new Regex($"{Prefix}\\/{AddSymbolsToWatchList}\\/?$");
		private readonly Regex _filterSymbolsRegex = new Regex($"{Prefix}\\/{Filter}\\/(?<symbol>.*?)\\/?$");
		private readonly Regex _mainWatchlistsTabDeepLinkRegex = new Regex($"{Prefix}\\/?$");
		/// <summary>
		/// This is the catch-all: its lazy group accepts any text, including further slashes, so
		/// symbols/add or symbols/EURUSD/info would also match it. None of these patterns is
		/// anchored at the start, so any text may come before symbols.
		/// </summary>
		private readonly Regex _symbolDeepLinkRegex = new Regex($"{Prefix}\\/(?<symbol>.*?)(\\/)?$");
		private readonly Regex _symbolInfoDeepLinkRegex = new Regex($"{Prefix}\\/(?<symbol>.*?)\\/{SymbolInfo}(\\/)?$");

		/// <summary>
		/// The order is bare prefix, filter, add, info, then catch-all. For example,
		/// symbols/EURUSD/info fails the first three and yields EURUSD from the info matcher before
		/// the catch-all could capture EURUSD/info. If nothing matches, the null result makes the
		/// base Parse throw.
		/// </summary>
		protected override Task<IBackStackConfiguration?> ParseInternal(string uri, NameValueCollection _, IPublicCancellationToken __)
		{
			return Task.FromResult(
				TryParseMainWatchlistsTabDeepLink(uri)
				?? TryParseFindSymbolLink(uri)
				?? TryParseAddSymbolsToWatchListLink(uri)
				?? TryParseSymbolInfoDeepLink(uri)
				?? TryParseSymbolDeepLink(uri)!);
		}

		private IBackStackConfiguration? TryParseAddSymbolsToWatchListLink(string uri)
		{
			if (!_addSymbolsToWatchListRegex.IsMatch(uri))
			{
				return null;
			}
			
			var parameters = new TradeAppViewModelParameters
			{
				DesiredTabKind = TradeTabs.Watchlists,
				ExecuteAddSymbolToWatchlistCommand = true
			};

			return BackStackConfigurationFactory.TradeApp.Create(parameters);
		}

		private IBackStackConfiguration? TryParseFindSymbolLink(string uri)
		{
			Match match = _filterSymbolsRegex.Match(uri);
			if (!match.Success)
			{
				return null;
			}

			// The text captured after filter is not used, so a filter link always opens the tree
			// without a search term.
			return BackStackConfigurationFactory.TradeApp.Create<FindAndAddSymbolTreeViewModel>();
		}

		private IBackStackConfiguration? TryParseSymbolInfoDeepLink(string uri)
		{
			Match match = _symbolInfoDeepLinkRegex.Match(uri);
			if (!match.Success)
			{
				return null;
			}

			string symbol = match.Groups[SymbolGroupName].Value;
			
			return ComposeSymbolOverviewLink(symbol);
		}

		private IBackStackConfiguration? TryParseSymbolDeepLink(string uri)
		{
			Match match = _symbolDeepLinkRegex.Match(uri);
			if (!match.Success)
			{
				return null;
			}

			string symbol = match.Groups[SymbolGroupName].Value;
			
			return ComposeSymbolOverviewLink(symbol);
		}

		private IBackStackConfiguration? TryParseMainWatchlistsTabDeepLink(string uri)
		{
			if (!_mainWatchlistsTabDeepLinkRegex.IsMatch(uri))
			{
				return null;
			}

			return ComposeMainWatchlistsTabLink();
		}

		private static IBackStackConfiguration ComposeMainWatchlistsTabLink()
		{
			var parameters = new TradeAppViewModelParameters
			{
				DesiredTabKind = TradeTabs.Watchlists
			};

			return BackStackConfigurationFactory.TradeApp.Create(parameters);
		}

		private static IBackStackConfiguration ComposeSymbolOverviewLink(string symbolName)
		{
			var parameters = new SymbolOverviewViewModelParameters
			{
				DesiredTabKind = SymbolOverviewTabs.OrderForm,
				SymbolName = symbolName
			};

			return BackStackConfigurationFactory.TradeApp.Create<SymbolOverviewViewModel>(parameters);
		}
	}
}
