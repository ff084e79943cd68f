/*
 * Copies a light symbol message's id, name, enabled flag, description and asset class name into a
 * LightSymbol, with no conversion or validation.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Symbol.LightSymbols;

namespace Mobile.Infrastructure.Server.Translators
{
    public sealed class LightSymbolTranslator : ILightSymbolTranslator
    {
        public ILightSymbol Translate(ProtoLightSymbol protoLightSymbol)
        {
            return new LightSymbol(protoLightSymbol.SymbolId, protoLightSymbol.SymbolName, protoLightSymbol.Enabled,
                protoLightSymbol.Description, protoLightSymbol.AssetClassName);
        }
    }
}
