/*
 * Converts a date-time filter into a concrete date-time interval, and reports an extended ready
 * status.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.EconomicCalendar.TimeFilter;

namespace Mobile.Domain.EconomicCalendar
{
    public interface IDateTimeFilterToIntervalService : IReadyStatusProviderExtended
    {
        DateTimeInterval GetInterval(DateTimeFilter dateTimeFilter);
    }
}
