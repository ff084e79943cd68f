using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    /// <summary>
    /// Implements IDisposable, so whoever obtains it from the factory must dispose it; all members
    /// except the flag are marked not null.
    /// </summary>
    public interface IAutochartistDetailsViewModel : INavigatableViewModel, IViewModel, INotifyPropertyChanged, ITitleProvider, IAnalyticIdProvider, IDisposable
    {
        [NotNull] string SymbolName { get; }
        [NotNull] IExtendedAutochartistViewModel AutochartistViewModel { get; }
        [NotNull] IBlotterTradeViewModel TradeViewModel { get; }
        [NotNull] IMobileCommand ShowCopyrightCommand { get; }
        bool ShowCopyright { get; }
    }
}
