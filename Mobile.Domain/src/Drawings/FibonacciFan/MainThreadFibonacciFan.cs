/*
 * A saved Fibonacci fan that works over its JSON. It has a start point, an end point and two
 * independent sets of JSON-backed levels, one for prices and one for times. Every level change,
 * whether one level is edited or a style is pushed to all levels, ends in OnLevelsChanged, which
 * raises LevelsUpdated and then a settings change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings.Levels;

namespace Mobile.Domain.Drawings.FibonacciFan
{
	/// <summary>
	/// A Fibonacci fan: price and time levels between two points, both following the drawing's style.
	/// </summary>
	public sealed class MainThreadFibonacciFan : MainThreadDrawingWithOpacity<FibonacciFanDrawingJson, FibonacciDrawingParametersJson>, IMainThreadFibonacciFan
	{
		private readonly DrawingLevelsSet _priceLevels;
		private readonly DrawingLevelsSet _timeLevels;

		public MainThreadFibonacciFan(FibonacciFanDrawingJson drawingJson, string originalDrawingId)
			: base(drawingJson, originalDrawingId, MaxFillablesOpacityPercent)
		{
			StartPoint = new PointWithJson(drawingJson.Points.NotNull().PointA.NotNull());
			EndPoint = new PointWithJson(drawingJson.Points.NotNull().PointB.NotNull());
			// A null level list becomes an empty set. Each DrawingLevelsSet calls OnLevelsChanged
			// whenever one of its levels raises LevelUpdated.
			_priceLevels = new DrawingLevelsSet(ToLevels(drawingJson.PriceLevels), OnLevelsChanged);
			_timeLevels = new DrawingLevelsSet(ToLevels(drawingJson.TimeLevels), OnLevelsChanged);
		}

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }
		public IDrawingLevel[] PriceLevels => _priceLevels.Levels;
		public IDrawingLevel[] TimeLevels => _timeLevels.Levels;

		public event Action<IMainThreadFibonacciFan> LevelsUpdated;

		public bool ShowPrices
		{
			get => Parameters.DisplayPrices;
			set
			{
				if (Parameters.DisplayPrices == value)
					return;

				Parameters.DisplayPrices = value;
				RaiseSettingsChanged();
			}
		}

		public void Rotate(RotationDirection rotationDirection)
		{
			// The point properties are get-only, so the rotated coordinates are copied onto the
			// existing point objects. One points-updated event is raised after all four writes.
			var (newStart, newEnd) = rotationDirection.Rotate(StartPoint, EndPoint);

			StartPoint.DateTime = newStart.DateTime;
			StartPoint.Price = newStart.Price;
			EndPoint.DateTime = newEnd.DateTime;
			EndPoint.Price = newEnd.Price;

			RaisePointsUpdatedFromMainThread();
		}

		public override void SetArgbIncludingLevels(Argb argb)
		{
			Argb = argb;
			ApplyToAllLevels(level => level.Argb = argb);
		}

		public override void SetLineDashIncludingLevels(int lineDash)
		{
			LineDash = lineDash;
			ApplyToAllLevels(level => level.LineDash = lineDash);
		}

		public override void SetLineWidthIncludingLevels(int lineWidth)
		{
			LineWidth = lineWidth;
			ApplyToAllLevels(level => level.LineWidth = lineWidth);
		}

		private void ApplyToAllLevels(Action<IDrawingLevel> change)
		{
			// The sets stop listening to their levels while ApplyToAll runs. With 7 price and 7
			// time levels, one call raises LevelsUpdated once rather than up to 14 times, and it
			// raises it even if no level changed.
			_priceLevels.ApplyToAll(change);
			_timeLevels.ApplyToAll(change);
			OnLevelsChanged();
		}

		private void OnLevelsChanged()
		{
			LevelsUpdated?.Invoke(this);
			RaiseSettingsChanged();
		}

		private static IDrawingLevel[] ToLevels(List<DrawingLevelJson> levels)
		{
			return (levels ?? new List<DrawingLevelJson>()).Select(json => (IDrawingLevel)new JsonDrawingLevel(json)).ToArray();
		}
	}
}
