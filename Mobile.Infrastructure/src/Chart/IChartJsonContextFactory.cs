/*
 * Builds a chart JSON context from a chart name, its ChartJson and its metadata.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart
{
	public interface IChartJsonContextFactory
	{
		IChartJsonContext Create(string chartName, ChartJson chartJson, IChartMetadata metadata);
	}
}
