/*
 * View model of an existing position's prototype on the chart, typed by position and entry price
 * view model; disposable.
 */
using System;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    public interface IChartExistingPositionPrototypeViewModel : IChartTradeViewModel<IPositionEntryPriceViewModel, IPosition>, IDisposable
    {
    }
}
