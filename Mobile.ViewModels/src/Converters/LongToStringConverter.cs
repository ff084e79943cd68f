/*
 * Shows a long as text with its default ToString, in the same way IntToStringConverter does for
 * ints; only the forward direction is overridden.
 */
using Core.Binding.Converters;
using Mobile.LocalizedStrings.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class LongToStringConverter : ValueConverter<long, string>
	{
		public static readonly LongToStringConverter Instance = new LongToStringConverter();

		private LongToStringConverter()
		{
		}

		protected override string TypedConvert(long value, object a) => value.ToString();
	}
}
