using System;
using System.Globalization;

namespace Mobile.LocalizedStrings.Extensions
{
	/// <summary>
	/// Day names in the culture of the localized strings (the current UI culture while none is set).
	/// </summary>
	public static class DayOfWeekExtensions
	{
		private static DateTimeFormatInfo DateTimeFormat => (MobileStrings.Culture ?? CultureInfo.CurrentUICulture).DateTimeFormat;

		public static string ToLocalizedString(this DayOfWeek dayOfWeek)
		{
			return DateTimeFormat.GetDayName(dayOfWeek);
		}

		public static string ToShortLocalizedString(this DayOfWeek dayOfWeek)
		{
			return DateTimeFormat.GetAbbreviatedDayName(dayOfWeek);
		}

		/// <summary>
		/// The day whose short localized name is the value, ignoring case.
		/// </summary>
		public static DayOfWeek ToDayOfWeek(this string shortLocalizedName)
		{
			DateTimeFormatInfo dateTimeFormat = DateTimeFormat;
			for (DayOfWeek day = DayOfWeek.Sunday; day <= DayOfWeek.Saturday; day++)
			{
				if (string.Equals(dateTimeFormat.GetAbbreviatedDayName(day), shortLocalizedName, StringComparison.CurrentCultureIgnoreCase))
				{
					return day;
				}
			}
			throw new ArgumentException("Not a short day name: " + shortLocalizedName, nameof(shortLocalizedName));
		}
	}
}
