/*
 * Creates a chart source token for one symbol and frame period.
 */
using Mobile.Domain.ChartFrames;

namespace Mobile.Domain.Chart.ChartSource
{
    public interface IChartSourceRepository
    {
        IChartSourceToken CreateToken( string symbolName, ChartFramePeriod framePeriod );
    }
}
