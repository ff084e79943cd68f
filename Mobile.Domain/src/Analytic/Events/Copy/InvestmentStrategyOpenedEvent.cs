/*
 * Immutable analytic event in which only the provider id and the deleted flag are required; every
 * other strategy detail is nullable and may be absent.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Copy;

public class InvestmentStrategyOpenedEvent : IAnalyticEvent
{
    /// <summary>
    /// Omitted optional arguments leave Roi, leverage, creation time, currency, live flag and
    /// equity null, so consumers must handle null for each of them. Passing strategyDeleted as true
    /// does not clear these values by itself.
    /// </summary>
    public InvestmentStrategyOpenedEvent(
        long strategyProviderId,
        bool strategyDeleted,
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
        StrategyDeleted = strategyDeleted;
        EquityInFollowerCurrency = equityInFollowerCurrency;
        CreationUtcTime = creationUtcTime;
    }

    public long StrategyProviderId { get; }
    public bool StrategyDeleted { get; }
    public decimal? Roi { get; }
    public decimal? Leverage { get; }
    public DateTime? CreationUtcTime { get; }
    public string DepositCurrency { get; }
    public bool? IsLive { get; }
    public decimal? EquityInFollowerCurrency { get; }
}
