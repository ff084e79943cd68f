using System;

namespace Mobile.Domain.Statistic
{
    public interface IAggregatedSymbolDayStatistic
    {
    }
}
