/*
 * Inclusion state of one symbol, with a non-null async command that toggles it.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.TradeApp
{
    public interface IIncludableSymbolViewModel : INotifyPropertyChanged, IDisposable
    {
        bool IsIncluded { get; }
        [NotNull] IAsyncMobileCommand ToggleIsIncludedCommand { get; }
    }
}
