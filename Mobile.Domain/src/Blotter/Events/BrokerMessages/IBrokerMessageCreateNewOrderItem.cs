using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Blotter.Events.BrokerMessages
{
    /// <summary>A broker message that proposes a new order on a symbol.</summary>
    public interface IBrokerMessageCreateNewOrderItem : IBrokerMessageNewsItem
    {
        ISymbol SymbolModel { get; }

        TradeSide TradeSide { get; }
    }
}
