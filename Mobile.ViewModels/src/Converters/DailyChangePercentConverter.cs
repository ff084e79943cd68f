/*
 * Shows a daily change as a signed percentage with two decimals, or a dash when the value is
 * unknown.
 */
using Core.Binding.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public class DailyChangePercentConverter : ValueConverter<decimal?, string>
	{
		private const string NullString = "-";

		public static readonly DailyChangePercentConverter Instance = new DailyChangePercentConverter();

		private DailyChangePercentConverter()
		{
		}

		protected override string TypedConvert(decimal? value, object parameter) => Convert(value);

		/// <summary>
		/// The three-section format always writes a sign and shows zero as "+0.00", so 1.5 gives
		/// "+1.50%" and -0.25 gives "-0.25%".
		/// </summary>
		public static string Convert(decimal? value) =>
			value != null ? value.Value.ToString("+0.00;-0.00;+0.00") + "%" : NullString;
	}
}
