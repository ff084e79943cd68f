/*
 * Ray line drawing: two points, with the same trend-line parameters as TrendLineDrawingJson.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class RayLineDrawingJson : MultiplePointsDrawingJson<CommonTrendLineParametersJson, Drawing2PointsJson>
	{
	}
}
