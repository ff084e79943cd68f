/*
 * Immutable analytic event holding the provider id, creation time, Roi, leverage, deposit
 * currency, live flag, a method string, follower-currency equity and the equity stop-loss value,
 * copied into get-only properties without validation.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StrategyEquityStopLossSetEvent : IAnalyticEvent
{
    /// <summary>
    /// The parameter list mirrors the removed event, except that the last decimal is the stop-loss
    /// value being set rather than the last one; keep equity before it.
    /// </summary>
    public StrategyEquityStopLossSetEvent(long strategyProviderId,
        DateTime creationUtcTime,
        decimal roi,
        decimal leverage,
        string depositCurrency,
        bool isLive,
        string method,
        decimal equityInFollowerCurrency,
        decimal equityStopLossValueInFollowerCurrency)
    {
        StrategyProviderId = strategyProviderId;
        Roi = roi;
        Leverage = leverage;
        DepositCurrency = depositCurrency;
        IsLive = isLive;
        Method = method;
        EquityInFollowerCurrency = equityInFollowerCurrency;
        EquityStopLossValueInFollowerCurrency = equityStopLossValueInFollowerCurrency;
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
    public decimal EquityStopLossValueInFollowerCurrency { get; }
}
