/*
 * Builds a per-quote-type storage that uses the single injected model factory and the comparer
 * chosen by the caller. MarketDepthModelStorage calls it once for bids and once for asks.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IMarketDepthModelPerQuoteTypeStorageFactory))]
	public class MarketDepthModelPerQuoteTypeStorageFactory : IMarketDepthModelPerQuoteTypeStorageFactory
	{
		private readonly IMarketDepthModelFactory _marketDepthModelFactory;

		public MarketDepthModelPerQuoteTypeStorageFactory(IMarketDepthModelFactory marketDepthModelFactory)
		{
			_marketDepthModelFactory = marketDepthModelFactory;
		}

		public IMarketDepthModelPerQuoteTypeStorage Create(IComparer<decimal> pricesComparer)
		{
			return new MarketDepthModelPerQuoteTypeStorage(_marketDepthModelFactory, pricesComparer);
		}
	}
}
