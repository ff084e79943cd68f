/*
 * Creates a chart source for one symbol name and frame period.
 */
using Mobile.Domain.ChartFrames;

namespace Mobile.Infrastructure.Server.ChartSource
{
    public interface IChartSourceFactory
    {
        IChartSource Create(string symbolName, ChartFramePeriod framePeriod);
    }
}
