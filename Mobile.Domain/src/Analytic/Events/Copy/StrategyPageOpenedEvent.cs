/*
 * Immutable analytic event carrying the provider id, creation time, Roi, leverage, deposit
 * currency and live flag, copied into get-only properties without checks.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StrategyPageOpenedEvent : IAnalyticEvent
{
    /// <summary>
    /// This has the same six-value shape as the start-copying and stop-copying opened events, with
    /// creation time as the second argument.
    /// </summary>
    public StrategyPageOpenedEvent(long strategyProviderId,
        DateTime creationUtcTime,
        decimal roi,
        decimal leverage,
        string depositCurrency,
        bool isLive)
    {
        StrategyProviderId = strategyProviderId;
        Roi = roi;
        Leverage = leverage;
        DepositCurrency = depositCurrency;
        IsLive = isLive;
        CreationUtcTime = creationUtcTime;
    }

    public long StrategyProviderId { get; }
    public decimal Roi { get; }
    public decimal Leverage { get; }
    public DateTime CreationUtcTime { get; }
    public string DepositCurrency { get; }
    public bool IsLive { get; }
}
