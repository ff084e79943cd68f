using System;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>The members every feed item carries; the item kind is given by the translator.</summary>
    public abstract class BlotterItemBase : IBlotterItem
    {
        protected BlotterItemBase(long? itemId, DateTime utcItemTime, string analyticItemType, BlotterItemType itemType)
        {
            DynamicAndNotUniqueId = itemId;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
            ItemType = itemType;
        }

        public long? DynamicAndNotUniqueId { get; }

        public BlotterItemType ItemType { get; }

        public string AnalyticItemType { get; }

        public DateTime UtcItemTime { get; }
    }
}
