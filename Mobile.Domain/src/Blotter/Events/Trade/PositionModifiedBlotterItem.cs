/*
 * A blotter item for a changed position. Its type is always PositionModifiedItem, and the details
 * of the change come from an IPositionModifiedEventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public sealed class PositionModifiedBlotterItem : BlotterItemBase, IPositionModifiedBlotterItem
    {
        public PositionModifiedBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, IPositionModifiedEventInfo eventInfo)
            : base(itemId, utcItemTime, analyticItemType, BlotterItemType.PositionModifiedItem)
        {
            EventInfo = eventInfo;
        }

        public IPositionModifiedEventInfo EventInfo { get; }
    }
}
