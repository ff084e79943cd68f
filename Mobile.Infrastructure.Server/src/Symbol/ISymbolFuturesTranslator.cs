using Core.Protobuf.Server.Common;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    public interface ISymbolFuturesTranslator
    {
        /// <summary>
        /// The settings are null for a symbol that is not a future.
        /// </summary>
        SymbolFuturesSettingsBase Translate(ProtoFuturesSettings protoFuturesSettings);
    }
}
