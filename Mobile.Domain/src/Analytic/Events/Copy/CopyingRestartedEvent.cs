/*
 * Immutable analytic event whose get-only properties hold the strategy provider id, creation time,
 * Roi, leverage, deposit currency, live flag and follower-currency equity exactly as passed, with
 * no checks.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class CopyingRestartedEvent : IAnalyticEvent
{
    /// <summary>
    /// Creation time is the second argument even though it is assigned last, and the UTC in its
    /// name is not enforced on the DateTime Kind.
    /// </summary>
    public CopyingRestartedEvent(long strategyProviderId,
        DateTime creationUtcTime,
        decimal roi,
        decimal leverage,
        string depositCurrency,
        bool isLive,
        decimal equityInFollowerCurrency)
    {
        StrategyProviderId = strategyProviderId;
        Roi = roi;
        Leverage = leverage;
        DepositCurrency = depositCurrency;
        IsLive = isLive;
        EquityInFollowerCurrency = equityInFollowerCurrency;
        CreationUtcTime = creationUtcTime;
    }

    public long StrategyProviderId { get; }
    public decimal Roi { get; }
    public decimal Leverage { get; }
    public DateTime CreationUtcTime { get; }
    public string DepositCurrency { get; }
    public bool IsLive { get; }
    public decimal EquityInFollowerCurrency { get; }
}
