/*
 * Pushes the details screen for one economic event.
 */
using Mobile.Domain.EconomicCalendar;

namespace Mobile.ViewModels.Services.Navigation
{
    public interface INewsNavigationService
    {
        void PushDetailsScreen(IEconomicEventInfo eventInfo);
    }
}
