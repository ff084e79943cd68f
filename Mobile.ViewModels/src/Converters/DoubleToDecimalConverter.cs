/*
 * Does the reverse of DecimalToDoubleConverter: double to decimal, and decimal back to double.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class DoubleToDecimalConverter : ValueConverter<double, decimal>
	{
		public static readonly DoubleToDecimalConverter Instance = new DoubleToDecimalConverter();

		private DoubleToDecimalConverter()
		{
		}

		/// <summary>
		/// NaN, infinity or a magnitude outside decimal's range makes Convert.ToDecimal throw
		/// OverflowException.
		/// </summary>
		protected override decimal TypedConvert(double value, object parameter) => Convert.ToDecimal(value);

		protected override double TypedConvertBack(decimal value, object parameter) => Convert.ToDouble(value);
	}
}
