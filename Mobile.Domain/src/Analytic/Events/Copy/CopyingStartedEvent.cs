/*
 * Immutable analytic event whose get-only properties keep the provider id, creation time, Roi,
 * leverage, deposit currency, live flag and an amount in follower currency, stored without checks.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class CopyingStartedEvent : IAnalyticEvent
{
    /// <summary>
    /// Unlike the restart and stop events, the last value here is an amount, not equity; creation
    /// time is the second argument.
    /// </summary>
    public CopyingStartedEvent(long strategyProviderId,
        DateTime creationUtcTime,
        decimal roi,
        decimal leverage,
        string depositCurrency,
        bool isLive,
        decimal amountInFollowerCurrency)
    {
        StrategyProviderId = strategyProviderId;
        Roi = roi;
        Leverage = leverage;
        DepositCurrency = depositCurrency;
        IsLive = isLive;
        AmountInFollowerCurrency = amountInFollowerCurrency;
        CreationUtcTime = creationUtcTime;
    }

    public long StrategyProviderId { get; }
    public decimal Roi { get; }
    public decimal Leverage { get; }
    public DateTime CreationUtcTime { get; }
    public string DepositCurrency { get; }
    public bool IsLive { get; }
    public decimal AmountInFollowerCurrency { get; }
}
