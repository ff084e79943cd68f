/*
 * Immutable analytic event with the same six values as the start-copying-opened event: provider
 * id, creation time, Roi, leverage, deposit currency and live flag.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StopCopyingOpenedEvent : IAnalyticEvent
{
    /// <summary>
    /// Values are assigned without validation, so a null currency or zero leverage is kept as
    /// given.
    /// </summary>
    public StopCopyingOpenedEvent(long strategyProviderId,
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
