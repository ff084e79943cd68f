/*
 * An immutable blotter item holding the pattern data together with the symbol it was found on,
 * plus the shared id, time and analytics type.
 */
using System;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Blotter.Events
{
    /// <summary>An Autochartist pattern found on a symbol.</summary>
    public sealed class AutochartistBlotterItem : IBlotterItem
    {
        /// <summary>
        /// An alias member is used here, so ItemType equals the value of the member it points to,
        /// and comparisons against either name match.
        /// </summary>
        public const BlotterItemType BlotterItemType = Events.BlotterItemType.Autochartist;

        public AutochartistBlotterItem(long itemId, DateTime utcItemTime, string analyticItemType, ISymbol symbol, IAutochartist autochartist)
        {
            // An id is always stored here, since the parameter is a plain long.
            DynamicAndNotUniqueId = itemId;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
            Symbol = symbol;
            Autochartist = autochartist;
        }

        public long? DynamicAndNotUniqueId { get; }

        public BlotterItemType ItemType => BlotterItemType;

        public string AnalyticItemType { get; }

        public DateTime UtcItemTime { get; }

        public ISymbol Symbol { get; }

        public IAutochartist Autochartist { get; }
    }
}
