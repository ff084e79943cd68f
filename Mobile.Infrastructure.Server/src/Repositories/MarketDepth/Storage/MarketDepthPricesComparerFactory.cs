/*
 * Supplies the price ordering for each depth side: Ask prices are compared ascending, so the
 * lowest comes first, and every other quote type is compared descending.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Collections;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IMarketDepthPricesComparerFactory))]
	public class MarketDepthPricesComparerFactory : IMarketDepthPricesComparerFactory
	{
		public IComparer<decimal> Create(MarketDepthQuoteType quoteType)
		{
			switch (quoteType)
			{
				case MarketDepthQuoteType.Ask:
					return new RelayComparer<decimal>((x, y) => x.CompareTo(y));

				default:
					// Bid and any other non-Ask value reverse the comparison; for example, 1.2
					// sorts before 1.1.
					return new RelayComparer<decimal>((x, y) => y.CompareTo(x));
			}
		}
	}
}
