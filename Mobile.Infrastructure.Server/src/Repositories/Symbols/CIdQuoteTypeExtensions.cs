/*
 * Converts quote sides between the protobuf enum and the domain enum in both directions; any value
 * other than Ask becomes Bid.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Repositories.Symbols
{
	public static class CIdQuoteTypeExtensions
	{
		public static QuoteType ToDomainFromCIdQuoteType(this ProtoQuoteType protoQuoteType)
		{
			return protoQuoteType == ProtoQuoteType.Ask ? QuoteType.Ask : QuoteType.Bid;
		}

		public static ProtoQuoteType ToCIdProtoQuoteType(this QuoteType quoteType)
		{
			return quoteType == QuoteType.Ask ? ProtoQuoteType.Ask : ProtoQuoteType.Bid;
		}
	}
}
