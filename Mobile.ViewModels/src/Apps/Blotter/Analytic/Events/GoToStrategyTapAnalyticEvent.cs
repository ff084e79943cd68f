/*
 * Immutable IAnalyticEvent carrying a nullable item id and an analytic item type string, both
 * passed to the constructor and never changed.
 */
using System;
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    public class GoToStrategyTapAnalyticEvent : IAnalyticEvent
    {
        public GoToStrategyTapAnalyticEvent(Int64? itemId, string analyticItemType)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        public Int64? ItemId { get; }

        public string AnalyticItemType { get; }
    }
}
