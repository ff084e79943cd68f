/*
 * Converts a ChartJson to a JSON string and back.
 */
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Infrastructure.Chart
{
	public interface IChartSerializationService
	{
		string Serialize(ChartJson chartJson);

		ChartJson Deserialize(string json);
	}
}
