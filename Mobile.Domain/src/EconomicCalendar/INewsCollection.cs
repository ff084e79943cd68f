/*
 * Holds news items typed as the common base of events and groups.
 */
namespace Mobile.Domain.EconomicCalendar
{
    public interface INewsCollection
    {
        IEconomicCalendarItemInfo[] NewsItems { get; }
    }
}
