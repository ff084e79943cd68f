/*
 * Two-way text binding for optional decimals: null shows as empty text, a string parameter serves
 * as a composite format, and text that doesn't parse writes back null.
 */
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class DecimalToStringConverter : ValueConverter<decimal?, string>
	{
		public static readonly DecimalToStringConverter Instance = new DecimalToStringConverter();

		private DecimalToStringConverter()
		{
		}

		public static string ConvertStatic(decimal? value, string format = null)
		{
			if (value == null)
			{
				return string.Empty;
			}

			// The format is a composite string such as "{0:0.00}", so 1.5 gives "1.50"; an empty
			// or missing format falls back to the default ToString.
			return string.IsNullOrEmpty(format) ? value.ToString() : string.Format(format, value);
		}

		protected override string TypedConvert(decimal? value, object parameter)
		{
			if (parameter is string format)
			{
				return ConvertStatic(value, format);
			}

			return ConvertStatic(value);
		}

		protected override decimal? TypedConvertBack(string value, object parameter)
		{
			// Parsing uses the current culture, and empty or invalid text gives null rather than
			// an error.
			if (!decimal.TryParse(value, out var number))
			{
				return null;
			}

			return number;
		}
	}
}
