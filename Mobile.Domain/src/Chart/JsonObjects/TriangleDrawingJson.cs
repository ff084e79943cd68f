/*
 * Triangle drawing: three points with fillable shape parameters.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class TriangleDrawingJson : MultiplePointsDrawingJson<FillableDrawingParametersJson, Drawing3PointsJson>
	{
	}
}
