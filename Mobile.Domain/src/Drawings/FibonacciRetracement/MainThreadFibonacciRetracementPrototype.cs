/*
 * An in-memory Fibonacci retracement for a drawing that is being placed. Its style and levels come
 * from the constructor, its two points start fresh, and ShowPrices lives in a field that starts
 * false. Rotate copies the rotated coordinates onto the existing points and raises one
 * points-updated event.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
	public sealed class MainThreadFibonacciRetracementPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadFibonacciRetracement
	{
		private bool _showPrices;

		/// <summary>
		/// Unlike the fan prototype, this constructor takes opacity before lineWidth and lineDash,
		/// the same order it passes them to the base.
		/// </summary>
		public MainThreadFibonacciRetracementPrototype(string symbolName, string instanceId, MagnetType magnetType, Argb argb, int opacity, int lineWidth, int lineDash, IDrawingLevel[] levels)
			: base(symbolName, instanceId, magnetType, argb, opacity, lineWidth, lineDash, MaxFillablesOpacityPercent, levels)
		{
			StartPoint = new Point();
			EndPoint = new Point();
		}

		public override DrawingType DrawingType => DrawingType.FibonacciRetracement;

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }

		public bool ShowPrices
		{
			get => _showPrices;
			set
			{
				if (_showPrices == value)
					return;

				_showPrices = value;
				RaiseSettingsChanged();
			}
		}

		public void Rotate(RotationDirection rotationDirection)
		{
			var (newStart, newEnd) = rotationDirection.Rotate(StartPoint, EndPoint);

			StartPoint.DateTime = newStart.DateTime;
			StartPoint.Price = newStart.Price;
			EndPoint.DateTime = newEnd.DateTime;
			EndPoint.Price = newEnd.Price;

			RaisePointsUpdatedFromMainThread();
		}
	}
}
