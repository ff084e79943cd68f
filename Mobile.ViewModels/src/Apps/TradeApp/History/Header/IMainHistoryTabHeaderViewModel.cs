/*
 * Header of the main history tab, exposing its current sort field and sort direction; it must be
 * disposed.
 */
using System;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
    public interface IMainHistoryTabHeaderViewModel : IHistoryTabHeaderViewModelBase, IDisposable
    {
        HistoryFilterSortByOptions SortBy { get; }
        HistoryFilterSortingType SortingType { get; }
    }
}
