/*
 * Bindable trade panel for a blotter card. It has separate single-tap and double-tap commands for
 * buying and selling, a size view model with a description, a quotes view model, the trade side
 * and the tap trade mode.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Symbols.Trade.Quotes;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface IBlotterTradeViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        IMobileCommand BuySingleTapCommand { get; }
        IMobileCommand BuyDoubleTapCommand { get; }
        IMobileCommand SellSingleTapCommand { get; }
        IMobileCommand SellDoubleTapCommand { get; }
        ISizeViewModelWithDescription SizeViewModel { get; }
        ISymbolTradeQuotesViewModel QuotesViewModel { get; }
        /// <summary>
        /// The fully qualified name points to the domain TradeSide without a using directive for
        /// its namespace.
        /// </summary>
        Mobile.Domain.Traders.TradeSide TradeSide { get; }
        TapTradeMode TapTradeMode { get; }
    }
}
