/*
 * Converts an optional double to an optional decimal and back, keeping null as null in both
 * directions.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class NullableDoubleToNullableDecimalConverter : ValueConverter<double?, decimal?>
	{
		public static readonly NullableDoubleToNullableDecimalConverter Instance = new NullableDoubleToNullableDecimalConverter();

		private NullableDoubleToNullableDecimalConverter()
		{
		}

		/// <summary>
		/// Non-null values go through Convert.ToDecimal, so NaN, infinity or magnitudes outside
		/// decimal's range throw; going back to double can lose precision.
		/// </summary>
		protected override decimal? TypedConvert(double? value, object parameter) => value != null ? Convert.ToDecimal(value) : default(decimal?);

		protected override double? TypedConvertBack(decimal? value, object parameter) => value != null ? Convert.ToDouble(value) : default(double?);
	}
}
