/*
 * Combines the described size input with two thread-safe text sources. One gives an expected
 * margin description that depends on the trade side, the other gives the volume. Two flags let the
 * view hide either text.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    public interface ISizeWithExpectedMarginViewModel : IViewModelWithValidation, INotifyPropertyChanged, IDisposable
    {
        ISizeViewModelWithDescription SizeViewModelWithDescription { get; }
        IThreadSafeValueSourceViewModel<string> TradeSideAwareExpectedMarginDescription { get; }
        IThreadSafeValueSourceViewModel<string> Volume { get; }
        bool IsVolumeVisible { get; }
        bool IsExpectedMarginVisible { get; }
    }
}
