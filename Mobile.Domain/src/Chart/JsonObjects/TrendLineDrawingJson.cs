/*
 * Trend line drawing: two points with common trend-line parameters.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class TrendLineDrawingJson : MultiplePointsDrawingJson<CommonTrendLineParametersJson, Drawing2PointsJson>
	{
	}
}
