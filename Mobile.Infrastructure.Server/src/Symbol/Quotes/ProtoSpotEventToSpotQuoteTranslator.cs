/*
 * Turns a server spot event into a domain spot quote for its symbol. Each price (ask, bid, session
 * close, high, low) goes through ToDecimalFromServerQuote along with the event's ShouldSerialize
 * flag, which tells whether that field was actually present. The timestamp is kept only when
 * present and is null otherwise.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
	[Export(typeof(IProtoSpotEventToSpotQuoteTranslator))]
	public class ProtoSpotEventToSpotQuoteTranslator : IProtoSpotEventToSpotQuoteTranslator
	{
		public ISpotQuote Translate(ProtoSpotEvent protoSpotEvent)
		{
			var ask = protoSpotEvent.Ask.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeAsk());
			var bid = protoSpotEvent.Bid.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeBid());
			var sessionClose = protoSpotEvent.SessionClose.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeSessionClose());
			var high = protoSpotEvent.High.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeHigh());
			var low = protoSpotEvent.Low.ToDecimalFromServerQuote(protoSpotEvent.ShouldSerializeLow());
			long? timestamp = protoSpotEvent.ShouldSerializeTimestamp() ? protoSpotEvent.Timestamp : (long?)null;

			return new SpotQuote(protoSpotEvent.SymbolId, ask, bid, sessionClose, high, low, timestamp);
		}
	}
}
