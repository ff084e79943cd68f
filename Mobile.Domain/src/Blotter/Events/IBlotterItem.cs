using System;

namespace Mobile.Domain.Blotter.Events
{
    public interface IBlotterItem
    {
        /// <summary>Server item id; it may change between loads and is not unique.</summary>
        long? DynamicAndNotUniqueId { get; }

        BlotterItemType ItemType { get; }

        /// <summary>The server's item type name, as sent to analytics.</summary>
        string AnalyticItemType { get; }

        DateTime UtcItemTime { get; }
    }
}
