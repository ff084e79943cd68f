/*
 * Maps a calendar item to a news list entry that is typed only by its base interface.
 */
using Mobile.Domain.EconomicCalendar;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public interface INewsItemViewModelFactory
    {
        INewsInfoViewModelBase Create(IEconomicCalendarItemInfo economicCalendarItemInfo);
    }
}
