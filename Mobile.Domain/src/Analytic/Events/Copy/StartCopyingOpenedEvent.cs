/*
 * Immutable analytic event holding the provider id, creation time, Roi, leverage, deposit currency
 * and live flag, stored as passed without checks.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StartCopyingOpenedEvent : IAnalyticEvent
{
    /// <summary>
    /// There is no amount or equity here, unlike the copying started and stopped events; creation
    /// time is the second argument.
    /// </summary>
    public StartCopyingOpenedEvent(long strategyProviderId,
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
