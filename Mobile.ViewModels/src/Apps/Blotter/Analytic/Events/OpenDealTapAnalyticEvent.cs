/*
 * Immutable IAnalyticEvent with a nullable item id and an item type string, both set once in the
 * constructor.
 */
using System;
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    public class OpenDealTapAnalyticEvent : IAnalyticEvent
    {
        public OpenDealTapAnalyticEvent(Int64? itemId, string analyticItemType)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        public Int64? ItemId { get; }

        public string AnalyticItemType { get; }
    }
}
