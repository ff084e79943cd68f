using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	/// <summary>
	/// Two-point levelled drawing using FibonacciDrawingParametersJson that adds no members.
	/// </summary>
	public class FibonacciRetracementDrawingJson : MultiplePointsDrawingWithLevelsJson<FibonacciDrawingParametersJson, Drawing2PointsJson>
	{
	}
}
