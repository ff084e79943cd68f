/*
 * Shows an int as text through its culture-aware default ToString; only the forward direction is
 * overridden here.
 */
using Core.Binding.Converters;
using Mobile.LocalizedStrings.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class IntToStringConverter : ValueConverter<int, string>
	{
		public static readonly IntToStringConverter Instance = new IntToStringConverter();

		private IntToStringConverter()
		{
		}

		protected override string TypedConvert(int value, object a) => value.ToString();
	}
}
