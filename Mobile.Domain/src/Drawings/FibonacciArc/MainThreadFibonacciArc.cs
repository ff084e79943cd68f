/*
 * Models a Fibonacci arc drawing built from its JSON. Its two points are read from the JSON's
 * point pair, and Rotate moves both points and then notifies listeners once.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciArc
{
	public sealed class MainThreadFibonacciArc : MainThreadDrawingWithOpacityAndJsonLevels<FibonacciArcDrawingJson, CommonLineDrawingParametersJson, Drawing2PointsJson>, IMainThreadFibonacciArc
	{
		public MainThreadFibonacciArc(FibonacciArcDrawingJson drawingJson, string originalDrawingId)
			: base(drawingJson, originalDrawingId, MaxFillablesOpacityPercent)
		{
			StartPoint = new PointWithJson(drawingJson.Points.NotNull().PointA.NotNull());
			EndPoint = new PointWithJson(drawingJson.Points.NotNull().PointB.NotNull());
		}

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }

		public void Rotate(RotationDirection rotationDirection)
		{
			// Both new points are obtained from the old pair before either is written. The single
			// update event after all four assignments lets listeners see a consistent pair instead
			// of a half-moved arc.
			var (newStart, newEnd) = rotationDirection.Rotate(StartPoint, EndPoint);

			StartPoint.DateTime = newStart.DateTime;
			StartPoint.Price = newStart.Price;
			EndPoint.DateTime = newEnd.DateTime;
			EndPoint.Price = newEnd.Price;

			RaisePointsUpdatedFromMainThread();
		}
	}
}
