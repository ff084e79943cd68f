/*
 * Immutable analytic event holding a method string, a trade side and two flags for stop loss and
 * take profit. Both flags may be false, since nothing requires at least one of them.
 */
using Mobile.Domain.Traders;

namespace Mobile.Domain.Analytic.Events
{
    public class ProtectionAddedEvent : IAnalyticEvent
    {
        public bool HasStopLoss { get; }
        public bool HasTakeProfit { get; }
        public string Method { get; }
        public TradeSide PositionDirection { get; }

        public ProtectionAddedEvent(string method, TradeSide positionDirection, bool hasStopLoss, bool hasTakeProfit)
        {
            Method = method;
            PositionDirection = positionDirection;
            HasStopLoss = hasStopLoss;
            HasTakeProfit = hasTakeProfit;
        }
    }
}
