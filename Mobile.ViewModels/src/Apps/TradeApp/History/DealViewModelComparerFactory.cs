/*
 * Maps a sort direction and a column to a comparer over deal view models. The constructor builds a
 * two-level table of relay comparers, and Create only looks entries up, so equal arguments always
 * yield the same comparer object. Each descending entry swaps the arguments of the matching
 * ascending comparison rather than negating its result. Size ordering is delegated to the injected
 * size comparison service, which receives each deal's closed size together with its base-to-USD
 * conversion rate. An unknown direction or column raises ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    /// <summary>
    /// One shared instance builds all comparers once, and every Create call returns one of
    /// these same comparer objects.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDealViewModelComparerFactory))]
    public class DealViewModelComparerFactory : IDealViewModelComparerFactory
    {
        /// <summary>
        /// Outer key is the sort direction and inner key is the column. Each inner table must hold
        /// every column, or Create throws for the missing one.
        /// </summary>
        private readonly Dictionary<HistoryFilterSortingType, Dictionary<HistoryFilterSortByOptions, IItemsComparer<IDealViewModel>>> _comparers;

        /// <summary>
        /// The Size lambdas capture the service, so the factory keeps using it for its whole
        /// lifetime. Example for Descending Closed: if the first deal closed at 10:00 and the
        /// second at 11:00, second.CompareTo(first) is positive, so the first deal sorts after the
        /// second and the later deal comes first.
        /// </summary>
        public DealViewModelComparerFactory(IDealSizeComparisonService dealSizeComparisonService)
        {
            // Descending entries call each comparison as (second, first), which mirrors the
            // Ascending table below. CloseAndOpenTime and Aggregated share one comparison in each
            // direction. In the descending case, swapping the arguments of CompareCloseAndOpenTime
            // reverses both the closing-time key and the opening-time key.
            _comparers = new Dictionary<HistoryFilterSortingType, Dictionary<HistoryFilterSortByOptions, IItemsComparer<IDealViewModel>>>
            {
                {
                    HistoryFilterSortingType.Descending, new Dictionary<HistoryFilterSortByOptions, IItemsComparer<IDealViewModel>>
                    {
                        { HistoryFilterSortByOptions.Closed, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => secondDeal.ClosingLightDeal.ExecutionTimeUtc.CompareTo(firstDeal.ClosingLightDeal.ExecutionTimeUtc)) },
                        { HistoryFilterSortByOptions.Opened, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => secondDeal.ClosingLightDeal.PositionOpenTime.CompareTo(firstDeal.ClosingLightDeal.PositionOpenTime)) },
                        { HistoryFilterSortByOptions.Symbol, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => string.Compare(secondDeal.SymbolName, firstDeal.SymbolName, StringComparison.InvariantCulture)) },
                        { HistoryFilterSortByOptions.Side, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => secondDeal.Side.CompareTo(firstDeal.Side)) },
                        { HistoryFilterSortByOptions.Size, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => dealSizeComparisonService.Compare(secondDeal.ClosingLightDeal.ClosedSize, secondDeal.ClosingLightDeal.BaseToUsdConversionRate, firstDeal.ClosingLightDeal.ClosedSize, firstDeal.ClosingLightDeal.BaseToUsdConversionRate))},
                        { HistoryFilterSortByOptions.PL, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => secondDeal.NetPL.CompareTo(firstDeal.NetPL)) },
                        { HistoryFilterSortByOptions.CloseAndOpenTime, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => CompareCloseAndOpenTime(secondDeal, firstDeal)) },
                        { HistoryFilterSortByOptions.Aggregated, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => CompareCloseAndOpenTime(secondDeal, firstDeal)) }
                    }
                },
                {
                    HistoryFilterSortingType.Ascending, new Dictionary<HistoryFilterSortByOptions, IItemsComparer<IDealViewModel>>
                    {
                        { HistoryFilterSortByOptions.Closed, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => firstDeal.ClosingLightDeal.ExecutionTimeUtc.CompareTo(secondDeal.ClosingLightDeal.ExecutionTimeUtc)) },
                        { HistoryFilterSortByOptions.Opened, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => firstDeal.ClosingLightDeal.PositionOpenTime.CompareTo(secondDeal.ClosingLightDeal.PositionOpenTime)) },
                        { HistoryFilterSortByOptions.Symbol, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => string.Compare(firstDeal.SymbolName, secondDeal.SymbolName, StringComparison.InvariantCulture)) },
                        { HistoryFilterSortByOptions.Side, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => firstDeal.Side.CompareTo(secondDeal.Side)) },
                        { HistoryFilterSortByOptions.Size, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => dealSizeComparisonService.Compare(firstDeal.ClosingLightDeal.ClosedSize, firstDeal.ClosingLightDeal.BaseToUsdConversionRate, secondDeal.ClosingLightDeal.ClosedSize, secondDeal.ClosingLightDeal.BaseToUsdConversionRate))},
                        { HistoryFilterSortByOptions.PL, new ItemsRelayComparer<IDealViewModel>((firstDeal, secondDeal) => firstDeal.NetPL.CompareTo(secondDeal.NetPL)) },
                        { HistoryFilterSortByOptions.CloseAndOpenTime, new ItemsRelayComparer<IDealViewModel>(CompareCloseAndOpenTime) },
                        { HistoryFilterSortByOptions.Aggregated, new ItemsRelayComparer<IDealViewModel>(CompareCloseAndOpenTime) }
                    }
                }
            };
        }
        
        /// <summary>
        /// The default sorting (CloseAndOpenTime, or Aggregated as the settings storage names it): by
        /// closing time, then by opening time.
        /// </summary>
        private static int CompareCloseAndOpenTime(IDealViewModel firstDeal, IDealViewModel secondDeal)
        {
            // Closing time is the primary key. Example: two deals that both closed at 12:00 give 0
            // here, so the opening time decides their order.
            var byClosingTime = firstDeal.ClosingLightDeal.ExecutionTimeUtc.CompareTo(secondDeal.ClosingLightDeal.ExecutionTimeUtc);
            // When both the closing and the opening times are equal, the result is 0 and neither
            // key separates the two deals.
            return byClosingTime != 0 ? byClosingTime : firstDeal.ClosingLightDeal.PositionOpenTime.CompareTo(secondDeal.ClosingLightDeal.PositionOpenTime);
        }

        /// <summary>
        /// No comparer is built here. The direction is looked up first, then the column within that
        /// direction's table.
        /// </summary>
        public IItemsComparer<IDealViewModel> Create(HistoryFilterSortingType sortingType, HistoryFilterSortByOptions sortBy)
        {
            Dictionary<HistoryFilterSortByOptions, IItemsComparer<IDealViewModel>> comparers;
            if (!_comparers.TryGetValue(sortingType, out comparers))
            {
                // Raised for any direction without an entry in the outer table, which holds only
                // Descending and Ascending.
                throw new ArgumentOutOfRangeException(nameof(sortingType));
            }

            IItemsComparer<IDealViewModel> comparer;
            if (!comparers.TryGetValue(sortBy, out comparer))
            {
                // Raised for any column missing from the chosen direction's table.
                throw new ArgumentOutOfRangeException(nameof(sortBy));
            }

            // The returned comparer is shared, so callers must not assume each call gives them
            // their own instance.
            return comparer;
        }
    }
}
