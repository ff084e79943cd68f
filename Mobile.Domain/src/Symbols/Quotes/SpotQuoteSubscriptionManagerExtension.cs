/*
 * Subscribes to a single symbol by passing a one-element array to SubscribeToSymbols.
 */
using Core.Tools.Extensions;

namespace Mobile.Domain.Symbols.Quotes
{
	public static class SpotQuoteSubscriptionManagerExtension
	{
		public static ISubscription SubscribeToSymbol(this ISpotQuoteSubscriptionManager manager, ISymbol symbol)
		{
			return manager.SubscribeToSymbols(symbol.AsArray());
		}
	}
}
