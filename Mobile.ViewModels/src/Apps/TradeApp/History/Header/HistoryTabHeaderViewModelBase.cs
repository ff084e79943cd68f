/*
 * Backs the sortable column header of a trade history list. Each of the six sort commands calls
 * ApplySortBy with its own column. ApplySortBy reads the current settings through the subclass's
 * GetHistoryFilterSettings, works out the new column and direction, and passes a new settings
 * object to the subclass's ApplySettings. Subclasses choose which stored settings are read and
 * written, and they supply SortBy and SortingType.
 */
using Core.Binding.Core;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.History.Header
{
	public abstract class HistoryTabHeaderViewModelBase : ViewModel, IHistoryTabHeaderViewModelBase
	{
		protected HistoryTabHeaderViewModelBase(IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			SortByTitleCommand = mobileRelayCommandFactory.Create(() => { ApplySortBy(HistoryFilterSortByOptions.SortByTitle); });
			SortBySideCommand = mobileRelayCommandFactory.Create(() => { ApplySortBy(HistoryFilterSortByOptions.SortBySide); });
			SortBySizeCommand = mobileRelayCommandFactory.Create(() => { ApplySortBy(HistoryFilterSortByOptions.SortBySize); });
			SortByNetPnLCommand = mobileRelayCommandFactory.Create(() => { ApplySortBy(HistoryFilterSortByOptions.SortByNetPnl); });
			SortByOpeningTimeCommand = mobileRelayCommandFactory.Create(() => { ApplySortBy(HistoryFilterSortByOptions.SortByOpeningTime); });
			SortByClosingTimeCommand = mobileRelayCommandFactory.Create(() => { ApplySortBy(HistoryFilterSortByOptions.SortByClosingTime); });
		}

		public abstract HistoryFilterSortByOptions SortBy { get; }
		public abstract HistoryFilterSortingType SortingType { get; }

		public IMobileCommand SortByTitleCommand { get; }
		public IMobileCommand SortBySideCommand { get; }
		public IMobileCommand SortBySizeCommand { get; }
		public IMobileCommand SortByNetPnLCommand { get; }
		public IMobileCommand SortByOpeningTimeCommand { get; }
		public IMobileCommand SortByClosingTimeCommand { get; }

		private void ApplySortBy(HistoryFilterSortByOptions newSortBy)
		{
			var settings = GetHistoryFilterSettings();
			// Choosing the column that is already active flips its direction, and choosing any
			// other column always starts at Descending. For example, if the list is sorted by Size
			// ascending, tapping Size gives Size descending, while tapping Net PnL gives Net PnL
			// descending.
			var newSortDirection = settings.SortBy == newSortBy
				? settings.SortingType == HistoryFilterSortingType.Ascending
					? HistoryFilterSortingType.Descending
					: HistoryFilterSortingType.Ascending
				: HistoryFilterSortingType.Descending;

			// Period and the from/to dates are copied unchanged, so a sort tap never changes which
			// deals the history covers.
			var newSettings = new ImmutableHistoryFilterSymbolSettings(settings.Period, newSortBy, newSortDirection,
				settings.FromDateUtc, settings.ToDateUtc);
			ApplySettings(newSettings);
		}

		protected abstract IHistoryFilterSymbolSettings GetHistoryFilterSettings();
		protected abstract void ApplySettings(ImmutableHistoryFilterSymbolSettings newSettings);

		/// <summary>
		/// Subclass overrides must call this so the six commands are disposed.
		/// </summary>
		public virtual void Dispose()
		{
			SortByTitleCommand.Dispose();
			SortBySideCommand.Dispose();
			SortBySizeCommand.Dispose();
			SortByNetPnLCommand.Dispose();
			SortByOpeningTimeCommand.Dispose();
			SortByClosingTimeCommand.Dispose();
		}
	}
}
