/*
 * Expiry input for pending orders: a date and a time that are set separately, a read-only
 * ExpiryDateTime, a thread-safe duration text, an enable switch and the name of the current time
 * zone.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    public interface IPendingOrderExpiryViewModel : IViewModelWithValidation, INotifyPropertyChanged, IDisposable
    {
        DateTime Date { get; set; }
        TimeSpan Time { get; set; }
        DateTime ExpiryDateTime { get; }
        IThreadSafeValueSourceViewModel<string> Duration { get; }
        bool IsEnabled { get; set; }
        string CurrentTimeZone { get; }
    }
}
