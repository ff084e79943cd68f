/*
 * An immutable blotter item that pairs a signal target with the symbol it applies to, plus the
 * shared id, time and analytics type.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals.Common;

namespace Mobile.Domain.Blotter.Events
{
    public sealed class TargetBlotterItem : ITargetBlotterItem
    {
        /// <summary>
        /// An alias member is used here, so ItemType equals the value of the member it points to.
        /// </summary>
        public const BlotterItemType BlotterItemType = Events.BlotterItemType.TradingCentral;

        public TargetBlotterItem(long itemId, DateTime utcItemTime, string analyticItemType, ITradingCentralTarget tradingCentralTarget, ISymbol symbolModel)
        {
            // The id is always present here, since it arrives as a plain long.
            DynamicAndNotUniqueId = itemId;
            UtcItemTime = utcItemTime;
            AnalyticItemType = analyticItemType;
            TradingCentralTarget = tradingCentralTarget;
            SymbolModel = symbolModel;
        }

        public long? DynamicAndNotUniqueId { get; }

        public BlotterItemType ItemType => BlotterItemType;

        public string AnalyticItemType { get; }

        public DateTime UtcItemTime { get; }

        public ITradingCentralTarget TradingCentralTarget { get; }

        public ISymbol SymbolModel { get; }
    }
}
