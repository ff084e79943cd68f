/*
 * Shared contract for editing one protection of a position: a settable enabled switch, pips and
 * price, and thread-safe balance-percent and profit read-outs, with validation.
 */
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionProtectionViewModel : IDisposable, Mobile.ViewModels.Validation.IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        bool IsEnabled { get; set; }
        decimal PipsValue { get; set; }
        decimal Price { get; set; }
        IThreadSafeValueSourceViewModel<decimal?> BalancePercent { get; }
        IThreadSafeValueSourceViewModel<string> Profit { get; }
    }
}
