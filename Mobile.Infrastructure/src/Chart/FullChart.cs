/*
 * Record pairing chart metadata with its raw chart JSON text, exposed as IFullChart.
 */
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Chart
{
    public record FullChart(IChartMetadata Metadata, string Json) : IFullChart
    {
    }
}
