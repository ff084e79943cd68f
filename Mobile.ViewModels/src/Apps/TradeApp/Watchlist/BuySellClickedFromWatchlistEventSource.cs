/*
 * Singleton relay for buy or sell taps on watchlist rows: RaiseEvent forwards the trade side and
 * symbol name to BuySellClicked subscribers.
 */
using System;
using Mobile.Domain.Traders;
using Core.Tools.Extensions;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.Singleton, typeof(IBuySellClickedFromWatchlistEventSource))]
	public class BuySellClickedFromWatchlistEventSource : IBuySellClickedFromWatchlistEventSource
	{
		public event Action<TradeSide, string> BuySellClicked;

		public void RaiseEvent(TradeSide tradeSide, string symbolName) => BuySellClicked.Raise(tradeSide, symbolName);
	}
}
