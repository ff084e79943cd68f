/*
 * Opens the details screen for an economic calendar event by pushing NewsDetailsViewModel onto the
 * current navigation stack.
 */
using Core.Container.Attributes;
using Mobile.Domain.EconomicCalendar;
using Mobile.ViewModels.Apps.TradeApp.News.Details;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(INewsNavigationService))]
    public class NewsNavigationService : INewsNavigationService
    {
        private readonly INavigationService _navigationService;

        public NewsNavigationService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public void PushDetailsScreen(IEconomicEventInfo eventInfo)
        {
            // Copies the event's id, UTC time and currency, and the currency is passed under the
            // name Asset.
            var newsDetailsViewModelParameters = new NewsDetailsViewModelParameters
            {
                NewsInfoId = eventInfo.Id,
                DateTime = eventInfo.UtcDateTime,
                Asset = eventInfo.Currency
            };

            // Push keeps the current screen beneath the details screen.
            _navigationService.Push(typeof(NewsDetailsViewModel), newsDetailsViewModelParameters);
        }
    }
}
