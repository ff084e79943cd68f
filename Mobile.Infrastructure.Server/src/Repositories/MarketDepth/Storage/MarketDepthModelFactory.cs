/*
 * Creates a new MarketDepthModel for the symbol with the given price comparer on every call; reuse
 * per symbol is handled by MarketDepthModelPerQuoteTypeStorage.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IMarketDepthModelFactory))]
	public class MarketDepthModelFactory : IMarketDepthModelFactory
	{
		public IUpdateableMarketDepthModel Create(ISymbol symbolModel, IComparer<decimal> pricesComparer)
		{
			return new MarketDepthModel(symbolModel, pricesComparer);
		}
	}
}
