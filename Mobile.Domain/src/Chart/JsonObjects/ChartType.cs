/*
 * String constants naming chart types; nameof makes each value equal its own identifier, so
 * BarChart holds "BarChart" and HLCChart holds "HLCChart".
 */
namespace Mobile.Domain.Chart.JsonObjects
{
    public static class ChartType
    {
        public const string BarChart = nameof( BarChart );
        public const string CandleStick = nameof( CandleStick );
        public const string LineCharts = nameof( LineCharts );
        public const string DotsChart = nameof( DotsChart );
        public const string AreaChart = nameof( AreaChart );
        public const string HLCChart = nameof( HLCChart );
    }
}
