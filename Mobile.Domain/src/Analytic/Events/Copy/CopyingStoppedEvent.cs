/*
 * Immutable analytic event that copies the provider id, creation time, Roi, leverage, deposit
 * currency, live flag and follower-currency equity once into get-only properties, without
 * validation.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class CopyingStoppedEvent : IAnalyticEvent
{
    /// <summary>
    /// The parameter list matches the restart event's exactly, with creation time second and equity
    /// last.
    /// </summary>
    public CopyingStoppedEvent(long strategyProviderId,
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
