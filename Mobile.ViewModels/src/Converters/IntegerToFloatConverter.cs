/*
 * Converts an optional int to float for the view, with null shown as 0.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public class IntegerToFloatConverter : ValueConverter<int?, float>
	{
		public static readonly IntegerToFloatConverter Instance = new IntegerToFloatConverter();

		private IntegerToFloatConverter()
		{
		}

		protected override float TypedConvert(int? value, object parameter) =>
			value != null
				? Convert.ToSingle(value)
				: 0f;

		/// <summary>
		/// Writing back rounds to nearest with ties to even, so 2.5f gives 2, and never yields
		/// null.
		/// </summary>
		protected override int? TypedConvertBack(float value, object parameter) => Convert.ToInt32(value);
	}
}
