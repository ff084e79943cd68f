/*
 * Blotter item for an economic calendar event. It holds a news info view model, the currency and
 * country code, and navigation commands for the affected symbols and for details.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar
{
    public interface IEconomicCalendarItemViewModel : IBlotterItemViewModel, IDisposable
    {
        INewsInfoViewModel NewsInfoViewModel { get; }
        string Currency { get; }
        string CountryCode { get; }
        INavigationCommand ShowAffectedSymbolsCommand { get; }
        INavigationCommand ShowDetailsCommand { get; }
        string Title { get; }
    }
}
