/*
 * Contract for the news detail page: a navigable, titled, disposable page that shows one news info
 * view model and reports loading through IsLoading.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
    public interface INewsDetailsViewModel : INavigatableViewModel, IViewModel, INotifyPropertyChanged, ITitleProvider, IAnalyticIdProvider, IDisposable
    {
        INewsInfoViewModel NewsInfoViewModel { get; }
        bool IsLoading { get; }
    }
}
