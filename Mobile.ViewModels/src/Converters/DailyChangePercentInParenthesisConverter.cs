/*
 * Gives the same signed two-decimal percentage as DailyChangePercentConverter, wrapped in
 * parentheses, and "(-)" when the value is missing.
 */
using Core.Binding.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Converters
{
	public class DailyChangePercentInParenthesisConverter : ValueConverter<decimal?, string>
	{
		private const string NullString = "(-)";

		public static readonly DailyChangePercentInParenthesisConverter Instance =
			new DailyChangePercentInParenthesisConverter();

		private DailyChangePercentInParenthesisConverter()
		{
		}

		protected override string TypedConvert(decimal? value, object parameter) => Convert(value);

		/// <summary>
		/// For example, -2 gives "(-2.00%)" and 0 gives "(+0.00%)"; the decimal separator comes
		/// from the current culture.
		/// </summary>
		public static string Convert(decimal? value) =>
			value != null ? $"({value.Value.ToString("+0.00;-0.00;+0.00")}%)" : NullString;
	}
}
