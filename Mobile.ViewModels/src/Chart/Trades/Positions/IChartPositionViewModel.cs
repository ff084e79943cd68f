/*
 * View model of a live position on the chart, typed by position and entry price view model;
 * disposable.
 */
using System;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    public interface IChartPositionViewModel : IChartTradeViewModel<IPositionEntryPriceViewModel, IPosition>, IDisposable
    {
    }
}
