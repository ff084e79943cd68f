/*
 * An immutable blotter item for an order outcome: the order and position ids, symbol, side, size,
 * execution price, error code and account.
 */
using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Blotter.Events.Trade
{
    /// <summary>A market or pending order that was filled, or an order the server rejected (ErrorCode set).</summary>
    public sealed class OrderBlotterItem : BlotterItemBase
    {
        /// <summary>
        /// The item type comes from the caller, so this one class serves the filled, pending-filled
        /// and rejected order kinds.
        /// </summary>
        public OrderBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, BlotterItemType itemType, long orderId,
            long positionId, string symbolName, TradeSide tradeSide, IBlotterSize size, decimal executionPrice, string errorCode,
            ICIdTraderAccount traderAccount) : base(itemId, utcItemTime, analyticItemType, itemType)
        {
            OrderId = orderId;
            PositionId = positionId;
            SymbolName = symbolName;
            TradeSide = tradeSide;
            Size = size;
            ExecutionPrice = executionPrice;
            ErrorCode = errorCode;
            TraderAccount = traderAccount;
        }

        public long OrderId { get; }

        public long PositionId { get; }

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        /// <summary>
        /// Size is typed as IBlotterSize, so readers must check which implementation they got
        /// before reading it.
        /// </summary>
        public IBlotterSize Size { get; }

        public decimal ExecutionPrice { get; }

        /// <summary>
        /// ErrorCode is stored as given; nothing here ties it to the item type.
        /// </summary>
        public string ErrorCode { get; }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
