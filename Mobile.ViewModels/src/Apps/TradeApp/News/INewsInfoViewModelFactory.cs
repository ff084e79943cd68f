/*
 * Wraps event info in a view model; a flag controls the day description.
 */
using Mobile.Domain.EconomicCalendar;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public interface INewsInfoViewModelFactory
    {
        INewsInfoViewModel Create(IEconomicEventInfo economicEventInfo, bool showDayDescription);
    }
}
