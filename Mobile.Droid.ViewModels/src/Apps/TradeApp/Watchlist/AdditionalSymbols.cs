/*
 * Wraps the params symbol names so they can travel as a single factory argument.
 */
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist
{
	public sealed class AdditionalSymbols
	{
		public AdditionalSymbols(params string[] symbolNames)
		{
			SymbolNames = symbolNames;
		}

		public string[] SymbolNames { get; }
	}
}
