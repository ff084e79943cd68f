/*
 * Converts an optional int to a decimal, with null shown as 0.
 */
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class NullableIntToDecimalConverter : ValueConverter<int?, decimal>
	{
		public static readonly NullableIntToDecimalConverter Instance = new NullableIntToDecimalConverter();

		private NullableIntToDecimalConverter()
		{
		}

		protected override decimal TypedConvert(int? value, object parameter) => value ?? 0;

		/// <summary>
		/// Writing back truncates toward zero, so 3.7 gives 3, throws outside int range, and never
		/// yields null.
		/// </summary>
		protected override int? TypedConvertBack(decimal value, object parameter) => decimal.ToInt32(value);
	}
}
