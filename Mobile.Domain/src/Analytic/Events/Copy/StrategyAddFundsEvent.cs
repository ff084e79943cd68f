/*
 * Immutable analytic event holding the provider id, creation time, Roi, leverage, deposit
 * currency, live flag, a method string, follower-currency equity and an amount, all in get-only
 * properties.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StrategyAddFundsEvent : IAnalyticEvent
{
    /// <summary>
    /// Equity and amount are adjacent decimals, so swapping them still compiles; pass equity first,
    /// then amount.
    /// </summary>
    public StrategyAddFundsEvent(long strategyProviderId,
        DateTime creationUtcTime,
        decimal roi,
        decimal leverage,
        string depositCurrency,
        bool isLive,
        string method,
        decimal equityInFollowerCurrency,
        decimal amountInFollowerCurrency)
    {
        StrategyProviderId = strategyProviderId;
        Roi = roi;
        Leverage = leverage;
        DepositCurrency = depositCurrency;
        IsLive = isLive;
        Method = method;
        EquityInFollowerCurrency = equityInFollowerCurrency;
        AmountInFollowerCurrency = amountInFollowerCurrency;
        CreationUtcTime = creationUtcTime;
    }
    public long StrategyProviderId { get; }
    public decimal Roi { get; }
    public decimal Leverage { get; }
    public DateTime CreationUtcTime { get; }
    public string DepositCurrency { get; }
    public bool IsLive { get; }
    /// <summary>
    /// Method is free-form text; this type enforces no set of allowed values.
    /// </summary>
    public string Method { get; }
    public decimal EquityInFollowerCurrency { get; }
    public decimal AmountInFollowerCurrency { get; }
}
