/*
 * Converts ChartPlotType values to and from their JSON string form.
 */
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Chart.Settings
{
	public interface IChartPlotTypeJsonConverter
	{
		string ToJson(ChartPlotType value);

		ChartPlotType FromJson(string value);
	}
}
