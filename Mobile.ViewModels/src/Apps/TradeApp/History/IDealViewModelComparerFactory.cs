/*
 * Creates an item comparer for deal rows from a history filter sorting type and sort-by option.
 */
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealViewModelComparerFactory
    {
        IItemsComparer<IDealViewModel> Create(HistoryFilterSortingType historyFilterSortingType, HistoryFilterSortByOptions historyFilterSortByOptions);
    }
}
