using System.Collections.Generic;
using Mobile.Domain.Statistic;

namespace Mobile.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatisticCalculator
    {
        /// <summary>
        /// Sums the day statistics of a period; the balance drawdown is known only with the
        /// initial balance.
        /// </summary>
        IAggregatedSymbolDayStatistic Calculate(IEnumerable<ISymbolDayStatistic> statistics, decimal? initialBalance);
    }
}
