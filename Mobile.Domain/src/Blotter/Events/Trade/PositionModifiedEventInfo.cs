/*
 * An immutable implementation of IPositionModifiedEventInfo; every constructor argument is copied
 * into a get-only property.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public sealed class PositionModifiedEventInfo : IPositionModifiedEventInfo
    {
        /// <summary>
        /// Unlike the closed-position info, it keeps no deal, execution price or profit.
        /// </summary>
        public PositionModifiedEventInfo(PositionModifiedType positionModifiedType, long positionId, string symbolName, TradeSide tradeSide,
            IBlotterSize size, decimal? takeProfit, decimal? stopLoss, ICIdTraderAccount traderAccount)
        {
            PositionModifiedType = positionModifiedType;
            PositionId = positionId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            // Size holds an IBlotterSize, so its concrete kind must be checked before reading a
            // volume or a stake.
            Size = size;
            TakeProfit = takeProfit;
            StopLoss = stopLoss;
            TraderAccount = traderAccount;
        }

        public PositionModifiedType PositionModifiedType { get; }

        public long PositionId { get; }

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        public IBlotterSize Size { get; }

        /// <summary>
        /// Both protection levels are nullable and passed through unchecked.
        /// </summary>
        public decimal? TakeProfit { get; }

        public decimal? StopLoss { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
