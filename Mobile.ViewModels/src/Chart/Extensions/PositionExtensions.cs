/*
 * Moves and measures horizontal chart positions stored as a bar index plus a pixel offset within
 * the bar.
 */
using System;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class PositionExtensions
	{
		/// <summary>
		/// Splits the pixel delta into whole bars and leftover pixels and subtracts both, so
		/// positive deltas lower the index. With TotalBarWidthPixels 10 and delta 25 that is 2.5
		/// bars: index minus 2, offset minus 5. Delta -25 gives index plus 2 and offset plus 5,
		/// since the int cast truncates toward zero.
		/// </summary>
		public static ChartXCoordinate MoveByPixels(
			this ChartXCoordinate xCoordinate,
			double deltaPixels,
			IZoomParameters zoomParameters)
		{
			if (double.IsNaN(zoomParameters.BarWidthPixels))
			{
				return xCoordinate;
			}

			var totalBarWidthPixels = zoomParameters.TotalBarWidthPixels;
			var deltaNumberOfBars = deltaPixels / totalBarWidthPixels;
			// A zero bar width makes the ratio infinite; such results, and ratios outside int
			// range, leave the position unchanged.
			var isInvalidNumber = double.IsInfinity(deltaNumberOfBars) || double.IsNaN(deltaNumberOfBars);
			if (isInvalidNumber || !CanCastDoubleToInt(deltaNumberOfBars))
			{
				return xCoordinate;
			}

			var deltaBarsInt = checked((int) deltaNumberOfBars);
			var deltaBarsFractionAsInt = checked((int) ((deltaNumberOfBars - deltaBarsInt) * totalBarWidthPixels));

			var newIndex = checked(xCoordinate.Index - deltaBarsInt);
			var newOffsetPixels = xCoordinate.OffsetPixels - deltaBarsFractionAsInt;

			return new ChartXCoordinate(newIndex, newOffsetPixels);
		}

		public static ChartXCoordinate RoundOffset(this ChartXCoordinate xCoordinate)
		{
			// Math.Round defaults to banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
			var roundedOffsetPixels = Math.Round(xCoordinate.OffsetPixels);

			return new ChartXCoordinate(xCoordinate.Index, roundedOffsetPixels);
		}
		
		public static double GetPixelDistance(
			this ChartXCoordinate xCoordinate,
			ChartXCoordinate anotherXCoordinate,
			IZoomParameters zoomParameters)
		{
			var absolutePixel2 = GetAbsolutePixels(anotherXCoordinate, zoomParameters);
			var absolutePixel = GetAbsolutePixels(xCoordinate, zoomParameters);

			return Math.Abs(absolutePixel2 - absolutePixel);
		}
		
		private static double GetAbsolutePixels(ChartXCoordinate xCoordinate, IZoomParameters zoomParameters)
		{
			return xCoordinate.Index * zoomParameters.TotalBarWidthPixels + xCoordinate.OffsetPixels;
		}
		
		private static bool CanCastDoubleToInt(double value)
		{
			// From https://stackoverflow.com/a/1601001'
			// "(int) long.MaxValue = -1" (without MinValue but with MaxValue)
			// "(int) double.MaxValue = int.MinValue" (very dangerous)
			if (value >= int.MaxValue || value <= int.MinValue)
			{
				return false;
			}

			return true;
		}
	}
}
