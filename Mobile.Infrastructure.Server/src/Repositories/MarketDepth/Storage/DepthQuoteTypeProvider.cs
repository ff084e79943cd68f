/*
 * Classifies a proto depth quote as Ask when its Ask field is set for serialization and as Bid
 * otherwise. A quote with neither field set therefore counts as Bid.
 */
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IDepthQuoteTypeProvider))]
	public class DepthQuoteTypeProvider : IDepthQuoteTypeProvider
	{
		public MarketDepthQuoteType GetQuoteType(ProtoDepthQuote protoDepthQuote)
		{
			return protoDepthQuote.ShouldSerializeAsk()
				? MarketDepthQuoteType.Ask
				: MarketDepthQuoteType.Bid;
		}
	}
}
