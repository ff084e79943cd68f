/*
 * Bindable view of one economic calendar event. It keeps the source event info and exposes display
 * fields, including an integer volatility and the actual, consensus and previous results as
 * strings.
 */
using Mobile.Domain.EconomicCalendar;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public interface INewsInfoViewModel : INewsInfoViewModelBase, System.IDisposable, INotifyPropertyChanged
    {
        IEconomicEventInfo EconomicEventInfo { get; }
        string UserDateTimeString { get; }
        string Currency { get; }
        string CountryCode { get; }
        string Name { get; }
        int Volatility { get; }
        string HtmlDescription { get; }
        string ActualResultString { get; }
        string ConsensusResultString { get; }
        string PreviousResultString { get; }
    }
}
