/*
 * Contract for the news timeline page. It holds a UI-thread collection of news entries, a settable
 * nullable selected index, a value source carrying an index to scroll to, and a ShowNoEvents flag
 * for the empty state.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.ValueSources;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    public interface INewsTimelineViewModel : INavigatableViewModel, IViewModel, INotifyPropertyChanged, ITitleProvider, IAnalyticIdProvider, IActionButtonOwner, IDisposable
    {
        int? SelectedEventIndex { get; set; }
        UIThreadCollection<INewsInfoViewModelBase> Items { get; }
        IValueSourceViewModel<int?> IndexToScroll { get; }
        bool ShowNoEvents { get; }
    }
}
