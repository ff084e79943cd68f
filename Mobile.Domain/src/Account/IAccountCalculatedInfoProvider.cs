/*
 * Read-only view of derived account figures such as equity, margin and profit. Updated signals
 * that these values may have changed, and MarginLevel is nullable, so it can be absent.
 */
using System;

namespace Mobile.Domain.Account
{
    public interface IAccountCalculatedInfoProvider
    {
        decimal Equity { get; }
        decimal MarginUsed { get; }
        decimal FreeMargin { get; }
        decimal ActiveBonus { get; }
        decimal? MarginLevel { get; }
        decimal NetProfit { get; }
        decimal GrossProfit { get; }
        decimal CashEquity { get; }
        decimal AvailableForWithdrawal { get; }
        event Action Updated;
    }
}
