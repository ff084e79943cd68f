/*
 * Marks an event date as today, tomorrow or neither.
 */
namespace Mobile.Domain.EconomicCalendar
{
    public enum EconomicEventDateType
    {
        None = 0,
        Today = 1,
        Tomorrow = 2
    }
}
