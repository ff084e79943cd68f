/*
 * Square marker drawing: one point with the common object parameters.
 */
namespace Mobile.Domain.Chart.JsonObjects
{
	public class SquareDrawingJson : SinglePointDrawingJson<ObjectDrawingParametersJson>
	{
	}
}
