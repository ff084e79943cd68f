/*
 * Immutable holder pairing a symbol name with its two external alias strings, all set once in the
 * constructor.
 */
namespace Mobile.Domain.Symbols
{
	public class SymbolAlias
	{
		public SymbolAlias(string name, string autochartistAlias, string tradingCentralAlias)
		{
			Name = name;
			AutochartistAlias = autochartistAlias;
			TradingCentralAlias = tradingCentralAlias;
		}

		public string Name { get; }

		public string AutochartistAlias { get; }

		public string TradingCentralAlias { get; }
	}
}
