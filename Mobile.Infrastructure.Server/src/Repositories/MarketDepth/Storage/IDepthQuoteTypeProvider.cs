/*
 * Decides which depth quote side a single server depth quote belongs to.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IDepthQuoteTypeProvider
    {
        MarketDepthQuoteType GetQuoteType(ProtoDepthQuote protoDepthQuote);
    }
}
