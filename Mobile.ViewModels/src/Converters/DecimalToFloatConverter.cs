/*
 * Converts an optional decimal to float for the view, with null shown as 0; writing back always
 * yields a non-null decimal.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class DecimalToFloatConverter : ValueConverter<decimal?, float>
	{
		public static readonly DecimalToFloatConverter Instance = new DecimalToFloatConverter();

		private DecimalToFloatConverter()
		{
		}

		protected override float TypedConvert(decimal? value, object parameter) =>
			value != null
				? Convert.ToSingle(value)
				: 0f;

		/// <summary>
		/// A float that is NaN, infinite or outside decimal's range makes Convert.ToDecimal throw.
		/// </summary>
		protected override decimal? TypedConvertBack(float value, object parameter) => Convert.ToDecimal(value);
	}
}
