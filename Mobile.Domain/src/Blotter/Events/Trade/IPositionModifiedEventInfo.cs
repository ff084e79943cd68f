/*
 * Read-only details of a position change: the kind, position, symbol, side, size, protection
 * levels and account.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public interface IPositionModifiedEventInfo
    {
        PositionModifiedType PositionModifiedType { get; }

        long PositionId { get; }

        string SymbolName { get; }

        TradeSide TradeSide { get; }

        IBlotterSize Size { get; }

        /// <summary>Null when not set.</summary>
        decimal? TakeProfit { get; }

        /// <summary>
        /// StopLoss is nullable in the same way.
        /// </summary>
        decimal? StopLoss { get; }

        ICIdTraderAccount TraderAccount { get; }
    }
}
