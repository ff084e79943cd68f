using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Server.Statistic
{
    /// <summary>
    /// Aggregates a symbol's day statistics over a period. The day statistic repository and the
    /// starting balance provider hold no data yet (no server message fills them), so the
    /// aggregate is calculated over no days and StatisticChanged is never raised.
    /// </summary>
    public sealed class SymbolDayStatisticAggregator : ISymbolDayStatisticAggregator
    {
        private readonly ISymbolDayStatisticCalculator _calculator;

        public SymbolDayStatisticAggregator(ISymbolDayStatisticCalculator calculator)
        {
            _calculator = calculator;
        }

        public event Action StatisticChanged
        {
            add { }
            remove { }
        }

        public Task<IAggregatedSymbolDayStatistic> GetAggregatedStatisticAsync(Period period, long symbolId,
            IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(_calculator.Calculate(Array.Empty<ISymbolDayStatistic>(), null));
        }
    }
}
