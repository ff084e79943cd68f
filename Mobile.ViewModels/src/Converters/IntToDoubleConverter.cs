/*
 * Converts an int to a double and back again.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class IntToDoubleConverter : ValueConverter<int, double>
	{
		public static readonly IntToDoubleConverter Instance = new IntToDoubleConverter();

		private IntToDoubleConverter()
		{
		}

		protected override double TypedConvert(int value, object parameter) => value;

		/// <summary>
		/// Convert.ToInt32 rounds to the nearest integer, with ties going to even, so 2.5 gives 2
		/// and 3.5 gives 4; NaN or out-of-range values throw OverflowException.
		/// </summary>
		protected override int TypedConvertBack(double value, object parameter) => Convert.ToInt32(value);
	}
}
