/*
 * Decides which pending orders a chart shows and reports when that decision may have changed. It
 * reads the selected item and the orders option from the chart's thread-safe context using their
 * main thread values. Either context changing raises its own Changed event, so a listener can
 * filter again. Dispose removes both handlers.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Filter
{
    /// <summary>
    /// Shows the selected order, and every order of the chart's symbol while the orders option is on.
    /// </summary>
    public sealed class ChartPendingOrderFilter : IChartPendingOrderFilter
    {
        private readonly IChartContext _chartContext;
        private readonly IThreadSafeContext<bool> _chartOptionContext;
        private readonly IThreadSafeNullableContext<IDomainObjectWithId> _selectedPriceScrollableItemContext;

        public ChartPendingOrderFilter(IChartContext chartContext)
        {
            _chartContext = chartContext;
            _selectedPriceScrollableItemContext = _chartContext.ThreadSafeChartContext.SelectedPriceScrollableItemContext;
            _chartOptionContext = _chartContext.ThreadSafeChartContext.ChartOrdersOptionContext;
            _chartOptionContext.ChangedInMainThread += RaiseChanged;
            _selectedPriceScrollableItemContext.ChangedInMainThread += RaiseChanged;
        }

        public event Action Changed;

        public bool MatchesTheFilter(IOrder order)
        {
            // && binds tighter than ||, so this reads: selected, or (option on and same symbol).
            // With the option off, only the selected order passes, even when it is on another
            // symbol.
            return order == _selectedPriceScrollableItemContext.MainThreadValue
                   || _chartOptionContext.MainThreadValue && order.SymbolName == _chartContext.SymbolName;
        }

        public void Dispose()
        {
            _chartOptionContext.ChangedInMainThread -= RaiseChanged;
            _selectedPriceScrollableItemContext.ChangedInMainThread -= RaiseChanged;
        }

        private void RaiseChanged()
        {
            Changed.Raise();
        }
    }
}
