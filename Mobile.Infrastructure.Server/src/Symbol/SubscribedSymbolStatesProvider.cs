/*
 * Reads the subscribed symbols from the spot quote subscription manager and copies each id and
 * name into a SymbolInfoState.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Symbol
{
	/// <summary>
	/// The symbols whose spot quotes are subscribed, for the troubleshooting report.
	/// </summary>
	public sealed class SubscribedSymbolStatesProvider : ISubscribedSymbolStatesProvider
	{
		private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;

		public SubscribedSymbolStatesProvider(ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager)
		{
			_spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
		}

		public IEnumerable<SymbolInfoState> GetSubscribedSymbolStates()
		{
			// ToList takes a snapshot, so the result does not change if subscriptions change
			// later.
			return _spotQuoteSubscriptionManager.GetSubscribedSymbols()
				.Select(symbol => new SymbolInfoState(symbol.Id, symbol.Name))
				.ToList();
		}
	}
}
