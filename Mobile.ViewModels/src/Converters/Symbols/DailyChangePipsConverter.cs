using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
	public class DailyChangePipsConverter : ValueConverter<decimal?, string>
	{
		private const string NullString = "-";

		public static readonly DailyChangePipsConverter Instance = new DailyChangePipsConverter();

		private DailyChangePipsConverter()
		{
		}

		protected override string TypedConvert(decimal? value, object parameter) => Convert(value);

		/// <summary>
		/// Signed pips with one decimal, like the percent converter: 12.34 gives "+12.3". Null gives "-".
		/// </summary>
		public static string Convert(decimal? value) =>
			value != null ? value.Value.ToString("+0.0;-0.0;+0.0") : NullString;
	}
}
