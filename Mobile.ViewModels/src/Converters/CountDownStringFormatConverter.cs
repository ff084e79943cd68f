/*
 * Formats a countdown: the binding parameter is a composite format string whose placeholders {0}
 * to {3} receive the days, hours, minutes and seconds of the bound TimeSpan.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
	public sealed class CountDownStringFormatConverter : ValueConverter<object, object>
	{
		public static readonly CountDownStringFormatConverter Instance = new CountDownStringFormatConverter();

		private CountDownStringFormatConverter()
		{
		}

		protected override object TypedConvert(object value, object parameter)
		{
			// A value that isn't a TimeSpan, null included, counts as zero; for example, the
			// format "{1}:{2:00}" with 1h 5m gives "1:05".
			TimeSpan timeSpan = value as TimeSpan? ?? default(TimeSpan);

			return string.Format(parameter as string ?? string.Empty,
				timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
		}
	}
}
