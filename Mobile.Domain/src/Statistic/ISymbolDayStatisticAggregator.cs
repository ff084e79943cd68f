/*
 * Asynchronously aggregates one symbol's statistics over a period, can be canceled, and exposes a
 * StatisticChanged event for observers.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Time;

namespace Mobile.Domain.Statistic
{
    public interface ISymbolDayStatisticAggregator
    {
        event Action StatisticChanged;

        Task<IAggregatedSymbolDayStatistic> GetAggregatedStatisticAsync(Period period, long symbolId, IPublicCancellationToken cancellationToken);
    }
}
