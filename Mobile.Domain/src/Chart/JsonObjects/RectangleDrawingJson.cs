/*
 * Rectangle drawing: two points with fillable shape parameters.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class RectangleDrawingJson : MultiplePointsDrawingJson<FillableDrawingParametersJson, Drawing2PointsJson>
	{
	}
}
