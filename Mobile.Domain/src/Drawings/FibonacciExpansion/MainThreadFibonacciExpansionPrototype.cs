/*
 * An in-memory Fibonacci expansion for a drawing that is being placed. Its style and levels come
 * from the constructor, its three points start fresh, and ShowPrices lives in a field that starts
 * false. Setting ShowPrices to its current value returns early, so RaiseSettingsChanged fires only
 * on a real change.
 */
using Core.Tools.System;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.FibonacciExpansion
{
	public sealed class MainThreadFibonacciExpansionPrototype : DrawingWithOpacityAndLevelsPrototypeBase, IMainThreadFibonacciExpansion
	{
		private bool _showPrices;

		public MainThreadFibonacciExpansionPrototype(string symbolName, string instanceId, MagnetType magnetType, Argb argb, int opacity, int lineWidth, int lineDash, IDrawingLevel[] levels)
			: base(symbolName, instanceId, magnetType, argb, opacity, lineWidth, lineDash, MaxFillablesOpacityPercent, levels)
		{
			APoint = new Point();
			BPoint = new Point();
			CPoint = new Point();
		}

		public override DrawingType DrawingType => DrawingType.FibonacciExpansion;

		public IPoint APoint { get; }
		public IPoint BPoint { get; }
		public IPoint CPoint { get; }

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
	}
}
