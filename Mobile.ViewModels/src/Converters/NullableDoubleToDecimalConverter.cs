/*
 * Converts an optional double to a non-null decimal, and a decimal back to a double.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class NullableDoubleToDecimalConverter : ValueConverter<double?, decimal>
	{
		public static readonly NullableDoubleToDecimalConverter Instance = new NullableDoubleToDecimalConverter();

		private NullableDoubleToDecimalConverter()
		{
		}

		/// <summary>
		/// The boxed nullable goes to Convert.ToDecimal(object), which turns null into 0; NaN,
		/// infinity or out-of-range values throw.
		/// </summary>
		protected override decimal TypedConvert(double? value, object parameter) => Convert.ToDecimal(value);

		protected override double? TypedConvertBack(decimal value, object parameter) => Convert.ToDouble(value);
	}
}
