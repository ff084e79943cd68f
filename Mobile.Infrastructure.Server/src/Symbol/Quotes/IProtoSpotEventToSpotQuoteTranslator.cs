/*
 * Contract for turning one server spot event into one domain spot quote.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.Symbol.Quotes
{
    public interface IProtoSpotEventToSpotQuoteTranslator
    {
        ISpotQuote Translate(ProtoSpotEvent protoSpotEvent);
    }
}
