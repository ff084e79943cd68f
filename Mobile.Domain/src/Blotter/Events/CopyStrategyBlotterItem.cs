using System;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>An event of the user's own strategy (created, changed, started, stopped, removed).</summary>
    public sealed class CopyStrategyBlotterItem : BlotterItemBase
    {
        public CopyStrategyBlotterItem(long? itemId, DateTime utcItemTime, string analyticItemType, BlotterItemType itemType,
            ICopyStrategyEventInfo eventInfo) : base(itemId, utcItemTime, analyticItemType, itemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
