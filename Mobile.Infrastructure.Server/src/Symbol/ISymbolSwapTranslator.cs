/*
 * Reads a symbol's swap data from its protobuf description.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    public interface ISymbolSwapTranslator
    {
        SymbolSwap Translate(ProtoSymbol protoSymbol);
    }
}
