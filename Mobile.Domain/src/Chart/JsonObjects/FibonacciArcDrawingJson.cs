/*
 * Two-point levelled drawing with common line parameters and no extra members.
 */
using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class FibonacciArcDrawingJson : MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing2PointsJson>
	{
	}
}
