/*
 * Shows an optional date-time as text, or as an empty string when it is missing.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class NullableDateTimeToStringConverter : ValueConverter<DateTime?, string>
	{
		public static readonly NullableDateTimeToStringConverter Instance = new NullableDateTimeToStringConverter();

		private NullableDateTimeToStringConverter()
		{
		}

		/// <summary>
		/// Uses DateTime's default format for the current culture; no parameter or custom format is
		/// applied.
		/// </summary>
		protected override string TypedConvert(DateTime? value, object a) => value != null ? value.ToString() : string.Empty;
	}
}
