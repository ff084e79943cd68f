/*
 * Builds the feed card for one economic event. The constructor copies currency and country from
 * the event info, makes a news-info view model from it, and sets up two navigation commands. One
 * command pushes the event's details screen; the other pushes the symbol list for the currency.
 * The card owns both commands and the news-info view model, and Dispose releases them before the
 * base.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.AffectedSymbols;

namespace Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar
{
    /// <summary>
    /// Card for an economic calendar event; it opens the event's details or the symbols of its
    /// currency.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IEconomicCalendarItemViewModel))]
    public sealed class EconomicCalendarItemViewModel : BlotterItemViewModelBase, IEconomicCalendarItemViewModel
    {
        private readonly INavigationService _navigationService;

        public EconomicCalendarItemViewModel(EconomicCalendarBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IAnalyticService analyticService, INewsInfoViewModelFactory newsInfoViewModelFactory, INavigationService navigationService,
            INewsNavigationService newsNavigationService, INavigationCommandFactory navigationCommandFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            _navigationService = navigationService;
            var eventInfo = item.EconomicEventInfo;
            // The event info goes to the news-info factory with false as its second argument, and
            // the card disposes the result.
            NewsInfoViewModel = newsInfoViewModelFactory.Create(eventInfo, false);
            Currency = eventInfo.Currency;
            CountryCode = eventInfo.CountryCode;
            // Currency fills placeholder 0 of the localized title format, so the title follows the
            // event's currency.
            Title = string.Format(MobileStrings._0__Calendar, Currency);
            ShowAffectedSymbolsCommand = navigationCommandFactory.Create(ShowAffectedSymbols);
            // The lambda captures eventInfo, so this command always opens the details of the event
            // the card was built from.
            ShowDetailsCommand = navigationCommandFactory.Create(() => newsNavigationService.PushDetailsScreen(eventInfo));
        }

        public INewsInfoViewModel NewsInfoViewModel { get; }
        public string Currency { get; }
        public string CountryCode { get; }
        public INavigationCommand ShowAffectedSymbolsCommand { get; }
        public INavigationCommand ShowDetailsCommand { get; }
        public string Title { get; }

        private void ShowAffectedSymbols()
        {
            // The tap is tracked before navigating, using this card's id and analytic type.
            AnalyticService.Track(new CalendarAffectedSymbolsTapAnalyticEvent(ItemId, AnalyticItemType));
            // Only the currency is passed on, so the pushed list is chosen by currency alone.
            _navigationService.Push(typeof(AffectedSymbolListViewModel), new AffectedSymbolListViewModelParameters { Currency = Currency });
        }

        public override void Dispose()
        {
            ShowAffectedSymbolsCommand.Dispose();
            ShowDetailsCommand.Dispose();
            NewsInfoViewModel.Dispose();
            base.Dispose();
        }
    }
}
