/*
 * Immutable analytic event in which the provider id, deleted flag, method and amount are always
 * set, while strategy details and equity are optional and may be null.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class StrategyRemoveFundsEvent : IAnalyticEvent
{
    /// <summary>
    /// Required arguments come first, and each omitted optional argument leaves its nullable
    /// property null. Readers must null-check Roi, leverage, creation time, currency, live flag and
    /// equity, while the amount stays non-nullable in every case.
    /// </summary>
    public StrategyRemoveFundsEvent(
        long strategyProviderId,
        bool strategyDeleted,
        string method,
        decimal amountInFollowerCurrency,
        DateTime? creationUtcTime = null,
        decimal? roi = null,
        decimal? leverage = null,
        string depositCurrency = null,
        bool? isLive = null,
        decimal? equityInFollowerCurrency = null)
    {
        StrategyProviderId = strategyProviderId;
        Roi = roi;
        Leverage = leverage;
        DepositCurrency = depositCurrency;
        IsLive = isLive;
        Method = method;
        EquityInFollowerCurrency = equityInFollowerCurrency;
        AmountInFollowerCurrency = amountInFollowerCurrency;
        StrategyDeleted = strategyDeleted;
        CreationUtcTime = creationUtcTime;
    }
    public long StrategyProviderId { get; }
    public bool StrategyDeleted { get; }
    public string Method { get; }
    public decimal AmountInFollowerCurrency { get; }
    public decimal? Roi { get; }
    public decimal? Leverage { get; }
    public DateTime? CreationUtcTime { get; }
    public string DepositCurrency { get; }
    public bool? IsLive { get; }
    public decimal? EquityInFollowerCurrency { get; }
}
