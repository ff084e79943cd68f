/*
 * Maps each time filter value to the localized label shown for it in the filter choice dialog. A
 * value outside the seven handled cases throws ArgumentOutOfRangeException rather than returning a
 * blank label.
 */
using System;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	public static class NewsFilterExtensions
	{
        public static string ToDisplayName(this DateTimeFilter dateTimeFilter) => dateTimeFilter switch
        {
            DateTimeFilter.Everywhere => MobileStrings.AllEvents,
            DateTimeFilter.LastWeek => MobileStrings.LastWeek,
            DateTimeFilter.Yesterday => MobileStrings.Yesterday,
            DateTimeFilter.Today => MobileStrings.Today,
            DateTimeFilter.Tomorrow => MobileStrings.Tomorrow,
            DateTimeFilter.NextWeek => MobileStrings.ThisWeek,
            DateTimeFilter.FutureWeeks => MobileStrings.NextWeek,
            _ => throw new ArgumentOutOfRangeException(nameof(dateTimeFilter), dateTimeFilter, null)
        };
	}
}
