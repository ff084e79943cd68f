/*
 * Exposes the bid and ask of an inverted rate as string value sources, each paired with a trend
 * direction source, so views can bind to them and receive property-change notifications.
 */
using Mobile.Domain.Symbols.Trend;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    public interface IInvertedRateViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        IValueSourceViewModel<string> Bid { get; }
        IValueSourceViewModel<string> Ask { get; }
        IValueSourceViewModel<TrendDirection> BidTrendDirection { get; }
        IValueSourceViewModel<TrendDirection> AskTrendDirection { get; }
    }
}
