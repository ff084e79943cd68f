/*
 * An in-memory Fibonacci fan for a drawing that is being placed, matching the saved fan. It has
 * fresh start and end points, price and time levels passed in by the caller, and ShowPrices kept
 * in a field that starts false. Level edits and style changes follow the same DrawingLevelsSet
 * path and end in OnLevelsChanged.
 */
using System;
using Core.Tools.System;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.FibonacciFan
{
	public sealed class MainThreadFibonacciFanPrototype : DrawingWithOpacityPrototypeBase, IMainThreadFibonacciFan
	{
		private readonly DrawingLevelsSet _priceLevels;
		private readonly DrawingLevelsSet _timeLevels;
		private bool _showPrices;

		/// <summary>
		/// The arguments arrive as lineWidth, lineDash, opacity but are handed to the base as
		/// opacity, lineWidth, lineDash, so callers must follow this constructor's order.
		/// </summary>
		public MainThreadFibonacciFanPrototype(string symbolName, string instanceId, MagnetType magnetType, Argb argb, int lineWidth, int lineDash, int opacity,
			IDrawingLevel[] priceLevels, IDrawingLevel[] timeLevels)
			: base(symbolName, instanceId, magnetType, argb, opacity, lineWidth, lineDash, MaxFillablesOpacityPercent)
		{
			StartPoint = new Point();
			EndPoint = new Point();
			// The given arrays are stored as they are, not copied. Their levels are subscribed to,
			// so any later change to them fires LevelsUpdated.
			_priceLevels = new DrawingLevelsSet(priceLevels, OnLevelsChanged);
			_timeLevels = new DrawingLevelsSet(timeLevels, OnLevelsChanged);
		}

		public override DrawingType DrawingType => DrawingType.FibonacciFan;

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }
		public IDrawingLevel[] PriceLevels => _priceLevels.Levels;
		public IDrawingLevel[] TimeLevels => _timeLevels.Levels;

		public event Action<IMainThreadFibonacciFan> LevelsUpdated;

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
			// Price levels are updated before time levels, and listeners are told once, after both
			// sets are done.
			_priceLevels.ApplyToAll(change);
			_timeLevels.ApplyToAll(change);
			OnLevelsChanged();
		}

		private void OnLevelsChanged()
		{
			LevelsUpdated?.Invoke(this);
			RaiseSettingsChanged();
		}
	}
}
