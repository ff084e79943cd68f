/*
 * Keeps the price of a horizontal line that is being placed in memory. The price starts as null,
 * and PriceChanged is raised only when the value changes.
 */
using System;
using Core.Tools.System;
using Mobile.Domain.Drawings.Magnet;

namespace Mobile.Domain.Drawings.HorizontalLine
{
	/// <summary>
	/// A horizontal line being placed, before it is saved as a drawing.
	/// </summary>
	public sealed class HorizontalLinePrototype : MainThreadDrawingWithLinesPrototypeBase, IHorizontalLine
	{
		private double? _price;

		public HorizontalLinePrototype(string symbolName, string instanceId, MagnetType magnetType, Argb defaultArgb, int defaultLineWidth, int defaultLineDash)
			: base(symbolName, instanceId, magnetType, defaultArgb, defaultLineWidth, defaultLineDash)
		{
		}

		public event Action PriceChanged;

		public double? Price
		{
			get => _price;
			set
			{
				// Null counts as a value here: setting null over 1.5 raises PriceChanged, but
				// setting null over null does not.
				if (_price == value)
					return;

				_price = value;
				PriceChanged?.Invoke();
			}
		}

		public override DrawingType DrawingType => DrawingType.HorizontalLine;
	}
}
