/*
 * Converts between decimal and double in both directions; going to double can drop digits beyond
 * double's precision.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class DecimalToDoubleConverter : ValueConverter<decimal, double>
	{
		public static readonly DecimalToDoubleConverter Instance = new DecimalToDoubleConverter();

		private DecimalToDoubleConverter()
		{
		}

		protected override double TypedConvert(decimal value, object a) => Convert.ToDouble(value);

		/// <summary>
		/// Writing back throws OverflowException for NaN, for infinity and for doubles outside
		/// decimal's range.
		/// </summary>
		protected override decimal TypedConvertBack(double value, object a) => Convert.ToDecimal(value);
	}
}
