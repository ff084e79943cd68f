/*
 * Contract for converting one server depth quote into a domain DepthQuote.
 */
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IDepthQuoteTranslator
    {
        DepthQuote ToDomain(ProtoDepthQuote protoDepthQuote);
    }
}
