/*
 * Models a Fibonacci arc drawing that is still being created and has no JSON yet. It takes its
 * style and level settings directly and starts with two fresh points.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.FibonacciArc
{
	public sealed class MainThreadFibonacciArcPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadFibonacciArc
	{

		public MainThreadFibonacciArcPrototype(string symbolName, string instanceId, MagnetType magnetType, Argb argb, int opacity, int lineWidth, int lineDash, IDrawingLevel[] levels)
			: base(symbolName, instanceId, magnetType, argb, opacity, lineWidth, lineDash, MaxFillablesOpacityPercent, levels)
		{
			// The points are new objects not tied to any JSON, and Rotate changes them in place.
			StartPoint = new Point();
			EndPoint = new Point();
		}

		public override DrawingType DrawingType => DrawingType.FibonacciArc;

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }

		public void Rotate(RotationDirection rotationDirection)
		{
			// Follows the same steps as the finished arc: both points are rotated from the old
			// pair first, and a single update event follows the four assignments.
			var (newStart, newEnd) = rotationDirection.Rotate(StartPoint, EndPoint);

			StartPoint.DateTime = newStart.DateTime;
			StartPoint.Price = newStart.Price;
			EndPoint.DateTime = newEnd.DateTime;
			EndPoint.Price = newEnd.Price;

			RaisePointsUpdatedFromMainThread();
		}
	}
}
