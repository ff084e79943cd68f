/*
 * Blotter item view model for broker news tied to trading. Besides the title, image, summary and
 * details command, it has a trade view model, a symbol-applicable flag and a settable visible-area
 * flag.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    public interface IBrokerNewsCreateOrderItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Title { get; }
        IImageViewModel ImageViewModel { get; }
        string Summary { get; }
        IMobileCommand ShowDetailsCommand { get; }
        bool IsSymbolApplicable { get; }
        IBlotterTradeViewModel TradeViewModel { get; }
        bool IsInVisibleArea { get; set; }
    }
}
