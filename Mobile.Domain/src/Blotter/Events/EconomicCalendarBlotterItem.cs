/*
 * An immutable blotter item that wraps an economic event's info with the shared id, time and
 * analytics type fields.
 */
using System;
using Mobile.Domain.EconomicCalendar;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>An economic calendar event; the server may send it without an id.</summary>
    public sealed class EconomicCalendarBlotterItem : IBlotterItem
    {
        /// <summary>
        /// Fixed to EconomicCalendarItem, the first enum member and so the enum's default value.
        /// </summary>
        public const BlotterItemType BlotterItemType = Events.BlotterItemType.EconomicCalendarItem;

        public EconomicCalendarBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, IEconomicEventInfo economicEventInfo)
        {
            // Unlike most items, the id may be null, and it is stored as is.
            DynamicAndNotUniqueId = itemId;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
            EconomicEventInfo = economicEventInfo;
        }

        public long? DynamicAndNotUniqueId { get; }

        public BlotterItemType ItemType => BlotterItemType;

        public string AnalyticItemType { get; }

        public DateTime UtcItemTime { get; }

        public IEconomicEventInfo EconomicEventInfo { get; }
    }
}
