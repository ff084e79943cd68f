/*
 * Lists the date ranges the calendar can be filtered by.
 */
namespace Mobile.Domain.EconomicCalendar.TimeFilter
{
    /// <summary>
    /// Date filters for the calendar.
    /// </summary>
    public enum DateTimeFilter
    {
        /// <summary>
        /// All is zero, the enum's default value; Everywhere below is the same value.
        /// </summary>
        All = 0,
        LastWeek = 1,
        Yesterday = 2,
        Today = 3,
        Tomorrow = 4,
        TodayAndTomorrow = 5,
        ThisWeek = 6,
        NextWeek = 7,
        FutureWeeks = 8,
        Everywhere = All,
    }
}
