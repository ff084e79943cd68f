/*
 * Quick trade contract: separate single-tap and double-tap async commands for each side, a size
 * control, and quotes that exist only between Activate and Deactivate.
 */
using System;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Trade.Quotes;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    public interface ISymbolQuickTradeViewModel : IDisposable
    {
        /// <summary>
        /// Each side has two commands, so a view can bind single and double taps to distinct
        /// handlers.
        /// </summary>
        IAsyncMobileCommand BuySingleTapCommand { get; }
        IAsyncMobileCommand BuyDoubleTapCommand { get; }
        IAsyncMobileCommand SellSingleTapCommand { get; }
        IAsyncMobileCommand SellDoubleTapCommand { get; }

        /// <summary>
        /// Exists only while activated.
        /// </summary>
        ISymbolTradeQuotesViewModel QuotesViewModel { get; }

        ISizeViewModel SizeViewModel { get; }

        void Activate();
        void Deactivate();
    }
}
