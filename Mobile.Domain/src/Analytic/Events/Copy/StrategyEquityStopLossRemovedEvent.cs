/*
 * Immutable analytic event holding the provider id, creation time, Roi, leverage, deposit
 * currency, live flag, a method string, follower-currency equity and the last equity stop-loss
 * value, all copied into get-only properties without checks.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StrategyEquityStopLossRemovedEvent : IAnalyticEvent
{
    /// <summary>
    /// The final two decimals are equity, then the last stop-loss value; both are plain decimals,
    /// so swapping them compiles without error.
    /// </summary>
    public StrategyEquityStopLossRemovedEvent(long strategyProviderId,
        DateTime creationUtcTime,
        decimal roi,
        decimal leverage,
        string depositCurrency,
        bool isLive,
        string method,
        decimal equityInFollowerCurrency,
        decimal lastEquityStopLossValueInFollowerCurrency)
    {
        StrategyProviderId = strategyProviderId;
        Roi = roi;
        Leverage = leverage;
        DepositCurrency = depositCurrency;
        IsLive = isLive;
        Method = method;
        EquityInFollowerCurrency = equityInFollowerCurrency;
        LastEquityStopLossValueInFollowerCurrency = lastEquityStopLossValueInFollowerCurrency;
        CreationUtcTime = creationUtcTime;
    }
    public long StrategyProviderId { get; }
    public decimal Roi { get; }
    public decimal Leverage { get; }
    public DateTime CreationUtcTime { get; }
    public string DepositCurrency { get; }
    public bool IsLive { get; }
    public string Method { get; }
    public decimal EquityInFollowerCurrency { get; }
    public decimal LastEquityStopLossValueInFollowerCurrency { get; }
}
