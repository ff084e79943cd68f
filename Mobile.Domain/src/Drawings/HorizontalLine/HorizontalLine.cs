/*
 * Reads and writes the price of a saved horizontal line on its JSON point, raising PriceChanged
 * only when the stored value changes.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.JsonObjects;

namespace Mobile.Domain.Drawings.HorizontalLine
{
	/// <summary>
	/// A line across the chart at one price.
	/// </summary>
	public sealed class HorizontalLine : MainThreadDrawingWithLinesBase<HorizontalLineDrawingJson, CommonLineDrawingParametersJson>, IHorizontalLine
	{
		public HorizontalLine(HorizontalLineDrawingJson drawingJson, string originalDrawingId)
			: base(drawingJson, originalDrawingId)
		{
		}

		public event Action PriceChanged;

		public double? Price
		{
			get => (double?)DrawingJson.Point.NotNull().Price;
			set
			{
				// The double is converted to decimal before the comparison, so setting 1.5 when
				// 1.5 is stored raises nothing. NaN or infinity would throw OverflowException
				// here.
				var price = (decimal?)value;
				if (DrawingJson.Point.NotNull().Price == price)
					return;

				DrawingJson.Point.NotNull().Price = price;
				PriceChanged?.Invoke();
			}
		}
	}
}
