/*
 * Analytics event that records a created account's trader id, whether it is live, and why it was
 * created. All values are fixed at construction.
 */
using Mobile.Domain.Account;

namespace Mobile.Domain.Analytic.Events.Account
{
    public class AccountCreatedAnalyticEvent : IAnalyticLoggedInEvent
    {
        public AccountCreatedAnalyticEvent(long traderId, bool isLive, AccountCreationReason reason)
        {
            TraderId = traderId;
            Reason = reason;
            IsLive = isLive;
        }

        public long TraderId { get; }
        public bool IsLive { get; }
        public AccountCreationReason Reason { get; }
    }
}
