/*
 * Data-only analytic event holding a nullable 64-bit item id and an item type string, fixed at
 * construction through get-only properties.
 */
using System;
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    public class ModifyPositionTapAnalyticEvent : IAnalyticEvent
    {
        public ModifyPositionTapAnalyticEvent(Int64? itemId, string analyticItemType)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        public Int64? ItemId { get; }

        public string AnalyticItemType { get; }
    }
}
