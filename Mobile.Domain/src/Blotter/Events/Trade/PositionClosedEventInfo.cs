/*
 * Immutable details of a closed position: how it closed, the closing deal, the position, symbol,
 * side, size, price, net profit, protection levels and account.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public sealed class PositionClosedEventInfo : IPositionClosedEventInfo
    {
        /// <summary>
        /// All twelve values are copied as given; no argument is checked or derived.
        /// </summary>
        public PositionClosedEventInfo(PositionClosedType positionClosedType, DealType dealType, long dealId, long positionId, string symbolName,
            TradeSide tradeSide, IBlotterSize size, decimal executionPrice, decimal netProfit, decimal? takeProfit, decimal? stopLoss,
            ICIdTraderAccount traderAccount)
        {
            PositionClosedType = positionClosedType;
            DealType = dealType;
            DealId = dealId;
            PositionId = positionId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            Size = size;
            ExecutionPrice = executionPrice;
            // NetProfit is a signed decimal stored as passed; this class does not compute it from
            // the price or size.
            NetProfit = netProfit;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            TraderAccount = traderAccount;
        }

        public PositionClosedType PositionClosedType { get; }

        public DealType DealType { get; }

        public long DealId { get; }

        public long PositionId { get; }

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        public IBlotterSize Size { get; }

        public decimal ExecutionPrice { get; }

        public decimal NetProfit { get; }

        /// <summary>
        /// Take profit and stop loss are nullable, so either one can be absent on a closed
        /// position.
        /// </summary>
        public decimal? TakeProfit { get; }

        public decimal? StopLoss { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
