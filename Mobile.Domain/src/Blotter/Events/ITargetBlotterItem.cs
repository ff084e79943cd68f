using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals.Common;

namespace Mobile.Domain.Blotter.Events
{
    public interface ITargetBlotterItem : IBlotterItem
    {
        ITradingCentralTarget TradingCentralTarget { get; }

        /// <summary>Null when the target's symbol was not found.</summary>
        ISymbol SymbolModel { get; }
    }
}
