/*
 * Defines the header of a history tab as a bindable, disposable view model. It has one command per
 * sortable column, plus the current sort column and sort direction, which a view reads back and
 * observes through property-change notifications.
 */
using Core.Binding.Core;
namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
    public interface IHistoryTabHeaderViewModelBase : System.ComponentModel.INotifyPropertyChanged, System.IDisposable
    {
        Core.Binding.Core.IMobileCommand SortByTitleCommand { get; }
        Mobile.Domain.Trade.History.HistoryFilterSortByOptions SortBy { get; }
        Mobile.Domain.Trade.History.HistoryFilterSortingType SortingType { get; }
        Core.Binding.Core.IMobileCommand SortBySideCommand { get; }
        Core.Binding.Core.IMobileCommand SortBySizeCommand { get; }
        Core.Binding.Core.IMobileCommand SortByNetPnLCommand { get; }
        Core.Binding.Core.IMobileCommand SortByOpeningTimeCommand { get; }
        Core.Binding.Core.IMobileCommand SortByClosingTimeCommand { get; }
    }
}
