/*
 * Converts an int to a decimal for numeric bindings and back again.
 */
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class IntToDecimalConverter : ValueConverter<int, decimal>
	{
		public static readonly IntToDecimalConverter Instance = new IntToDecimalConverter();

		private IntToDecimalConverter()
		{
		}

		protected override decimal TypedConvert(int value, object parameter) => value;

		/// <summary>
		/// decimal.ToInt32 truncates toward zero, so 2.9 gives 2 and -2.9 gives -2, and it throws
		/// OverflowException outside int range.
		/// </summary>
		protected override int TypedConvertBack(decimal value, object parameter) => decimal.ToInt32(value);
	}
}
