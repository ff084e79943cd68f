/*
 * Immutable analytic event implementing IAnalyticEvent. It holds a nullable 64-bit item id and an
 * item type string, both set only in the constructor.
 */
using System;
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    public class BlotterEventShownAnalyticEvent : IAnalyticEvent
    {
        public BlotterEventShownAnalyticEvent(Int64? itemId, string analyticItemType)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        public Int64? ItemId { get; }

        public string AnalyticItemType { get; }
    }
}
