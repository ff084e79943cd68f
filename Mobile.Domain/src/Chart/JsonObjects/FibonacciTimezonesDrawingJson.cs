using Core.Protobuf;
namespace Mobile.Domain.Chart.JsonObjects
{
	/// <summary>
	/// Two-point levelled drawing with common line parameters, so it has no displayPrices flag.
	/// </summary>
	public class FibonacciTimezonesDrawingJson : MultiplePointsDrawingWithLevelsJson<CommonLineDrawingParametersJson, Drawing2PointsJson>
	{
	}
}
