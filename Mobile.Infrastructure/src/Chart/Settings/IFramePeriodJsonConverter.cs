/*
 * Converts ChartFramePeriod values to and from their JSON string form.
 */
using Mobile.Domain.ChartFrames;

namespace Mobile.Infrastructure.Chart.Settings
{
	public interface IFramePeriodJsonConverter
	{
		ChartFramePeriod FromJson(string jsonValue);

		string ToJson(ChartFramePeriod chartFramePeriod);
	}
}
