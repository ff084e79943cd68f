/*
 * Contract for translating a server symbol, given its class, category and two assets, or an
 * archived symbol into a domain symbol.
 */
using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbols
{
    public interface ISymbolTranslator
    {
        ISymbol Translate(ProtoSymbol protoSymbol, IAssetClass assetClass, ISymbolCategory symbolCategory, IAsset baseAsset, IAsset quoteAsset);
        ISymbol TranslateArchivedSymbol(ProtoArchivedSymbol protoArchivedSymbol);
    }
}
