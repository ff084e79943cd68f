/*
 * Contract for turning a deal offset message into a domain offset.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface IOffsetTranslator
    {
        IOffset Translate(ProtoDealOffset protoOffset);
    }
}
