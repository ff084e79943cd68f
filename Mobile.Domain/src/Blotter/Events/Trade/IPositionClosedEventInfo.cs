using Mobile.Domain.CId.Account;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public interface IPositionClosedEventInfo
    {
        PositionClosedType PositionClosedType { get; }

        /// <summary>For a close by stop loss or take profit, tells which one.</summary>
        DealType DealType { get; }

        long DealId { get; }

        long PositionId { get; }

        string SymbolName { get; }

        TradeSide TradeSide { get; }

        IBlotterSize Size { get; }

        decimal ExecutionPrice { get; }

        decimal NetProfit { get; }

        /// <summary>Null when not set.</summary>
        decimal? TakeProfit { get; }

        decimal? StopLoss { get; }

        ICIdTraderAccount TraderAccount { get; }
    }
}
