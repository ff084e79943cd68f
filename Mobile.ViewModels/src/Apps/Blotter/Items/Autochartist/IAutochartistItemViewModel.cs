/*
 * Blotter item view model that pairs an IAutochartistViewModel with a trade view model. It also
 * has a flag for whether the symbol is applicable, commands to show details and settings, and a
 * settable flag for whether it is in the visible area.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    public interface IAutochartistItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        IAutochartistViewModel AutochartistViewModel { get; }
        IBlotterTradeViewModel TradeViewModel { get; }
        bool IsSymbolApplicable { get; }
        IMobileCommand ShowDetailsCommand { get; }
        IMobileCommand ShowSettingsCommand { get; }
        /// <summary>
        /// This is settable from outside, unlike every other member of this interface.
        /// </summary>
        bool IsInVisibleArea { get; set; }
    }
}
