/*
 * Data-only IAnalyticEvent carrying a nullable item id and an item type string, each assigned in
 * the constructor and never changed.
 */
using System;
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    public class RepeatOrderTapAnalyticEvent : IAnalyticEvent
    {
        public RepeatOrderTapAnalyticEvent(Int64? itemId, string analyticItemType)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        public Int64? ItemId { get; }

        public string AnalyticItemType { get; }
    }
}
