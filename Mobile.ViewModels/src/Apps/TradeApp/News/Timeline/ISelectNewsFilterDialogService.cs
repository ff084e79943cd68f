/*
 * Shows a dialog seeded with the current date-time filter and asynchronously returns a dialog
 * result carrying the chosen filter.
 */
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.ViewModels.Services.Dialogs;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    public interface ISelectNewsFilterDialogService
    {
        Task<DialogResult<DateTimeFilter>> Show(DateTimeFilter currentFilter);
    }
}
