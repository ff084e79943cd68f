/*
 * A blotter item for a closed position. Its type is always PositionClosedItem, and the details
 * come from an IPositionClosedEventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public sealed class PositionClosedBlotterItem : BlotterItemBase, IPositionClosedBlotterItem
    {
        public PositionClosedBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, IPositionClosedEventInfo eventInfo)
            : base(itemId, utcItemTime, analyticItemType, BlotterItemType.PositionClosedItem)
        {
            EventInfo = eventInfo;
        }

        public IPositionClosedEventInfo EventInfo { get; }
    }
}
