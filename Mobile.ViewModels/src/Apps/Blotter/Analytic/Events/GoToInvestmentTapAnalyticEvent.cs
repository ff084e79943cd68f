/*
 * Analytic event that stores a nullable 64-bit item id and an item type string, both set in the
 * constructor and read-only afterwards.
 */
using System;
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    public class GoToInvestmentTapAnalyticEvent : IAnalyticEvent
    {
        public GoToInvestmentTapAnalyticEvent(Int64? itemId, string analyticItemType)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        public Int64? ItemId { get; }

        public string AnalyticItemType { get; }
    }
}
