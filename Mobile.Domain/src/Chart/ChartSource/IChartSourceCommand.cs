/*
 * Command with separate handlers for trend bar data and for tick data.
 */
using Mobile.Domain.ChartSource;

namespace Mobile.Domain.Chart.ChartSource
{
    public interface IChartSourceCommand
    {
        void Handle( TrendBarsSourceData trendBarsSourceData );

        void Handle( TicksSourceData ticksSourceData );
    }
}
