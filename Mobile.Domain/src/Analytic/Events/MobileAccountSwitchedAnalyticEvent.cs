/*
 * Immutable analytic event carrying nullable trader and item ids plus environment and item-type
 * strings.
 */
using System;

namespace Mobile.Domain.Analytic.Events
{
    public class MobileAccountSwitchedAnalyticEvent : IAnalyticLoggedInEvent, IAnalyticSingleEvent
    {
        /// <summary>
        /// Chains to the two-argument constructor, so trader id and environment are set before item
        /// id and item type.
        /// </summary>
        public MobileAccountSwitchedAnalyticEvent(long? traderId, string environment, long? itemId, string analyticItemType)
            : this(traderId, environment)
        {
            ItemId = itemId;
            AnalyticItemType = analyticItemType;
        }

        /// <summary>
        /// Called on its own, this constructor leaves ItemId and AnalyticItemType null.
        /// </summary>
        public MobileAccountSwitchedAnalyticEvent(long? traderId, string environment)
        {
            TraderId = traderId;
            Environment = environment;
        }

        public long? ItemId { get; }
        public string AnalyticItemType { get; }
        public long? TraderId { get; }
        public string Environment { get; }
    }
}
