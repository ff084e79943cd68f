/*
 * Converts a day of the week to its short localized name and back, handing both directions to the
 * LocalizedStrings extensions, which decide what an unknown string becomes.
 */
using System;
using Core.Binding.Converters;
using Mobile.LocalizedStrings.Extensions;

namespace Mobile.ViewModels.Converters
{
	public sealed class DayOfWeekConverter : ValueConverter<DayOfWeek, string>
	{
		public static readonly DayOfWeekConverter Instance = new DayOfWeekConverter();

		private DayOfWeekConverter()
		{
		}

		protected override string TypedConvert(DayOfWeek value, object parameter) => value.ToShortLocalizedString();

		protected override DayOfWeek TypedConvertBack(string value, object parameter) => value.ToDayOfWeek();
	}
}
