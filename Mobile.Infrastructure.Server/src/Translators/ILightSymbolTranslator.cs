/*
 * Contract for turning a light symbol message into a domain ILightSymbol.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Translators
{
    public interface ILightSymbolTranslator
    {
        ILightSymbol Translate(ProtoLightSymbol protoLightSymbol);
    }
}
