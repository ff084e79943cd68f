/*
 * Levelled drawing over three points, using the Fibonacci parameters that carry displayPrices.
 */
using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class FibonacciExpansionDrawingJson : MultiplePointsDrawingWithLevelsJson<FibonacciDrawingParametersJson, Drawing3PointsJson>
	{
	}
}
