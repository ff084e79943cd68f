/*
 * Pairs chart metadata with the chart's JSON text.
 */
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Chart
{
	public interface IFullChart
	{
		IChartMetadata Metadata { get; }

		string Json { get; }
	}
}
