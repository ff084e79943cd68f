using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IDepthEventTranslator
    {
        /// <summary>
        /// Takes only the quotes of the given side out of the event.
        /// </summary>
        DepthEvent ToDomain(ProtoDepthEvent protoDepthEvent, MarketDepthQuoteType quoteType);
    }
}
