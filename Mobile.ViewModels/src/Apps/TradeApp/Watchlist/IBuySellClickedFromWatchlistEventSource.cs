/*
 * Event source through which watchlist code raises a buy or sell click together with a symbol
 * name.
 */
using Mobile.Domain.Traders;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IBuySellClickedFromWatchlistEventSource
    {
        event Action<TradeSide, string> BuySellClicked;

        void RaiseEvent(TradeSide tradeSide, string symbolName);
    }
}
