/*
 * View model contract for a daily change value: its type, its deviation in pips and in percent, an
 * event raised when its source is invalidated, and disposal.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange
{
    public interface IDailyChangeValueSourceViewModel : IViewModel, IDisposable
    {
        DailyChangeType Type { get; }
        event Action ValueSourceInvalidated;
        decimal PriceDeviationInPips { get; }
        decimal PriceDeviationInPercentage { get; }
    }
}
