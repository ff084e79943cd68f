/*
 * Troubleshooting state for subscribed symbols. It holds a fixed name and the symbol states
 * exactly as handed in, with no copy made here.
 */
using System.Collections.Generic;
using Mobile.Domain.Application;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	public class SymbolsListState : IServiceState
	{
		public string Name { get; } = "SubscribedSymbols";
		public IEnumerable<SymbolInfoState> Symbols { get; }

		public SymbolsListState(IEnumerable<SymbolInfoState> symbols)
		{
			Symbols = symbols;
		}
	}
}
