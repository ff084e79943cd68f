/*
 * Converts between chart bar indices and bar open times using the UI-thread data manager. Only the
 * first Count bars are used, where Count is the smaller of the record count and the open-time list
 * length, so every index read is present in both. Outside that range the extrapolation service
 * derives a time or an index from the nearest edge bar. Inside it, a binary search finds the bar.
 */
using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.TrendBars;
using Mobile.Domain.TrendBars.ExtrapolationBars;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Maps bar indices to open times and back. Inside the loaded bars the real open times are used;
    /// before the first and after the last bar the times are extrapolated.
    /// </summary>
    public sealed class DateTimeCalculationService : IDateTimeCalculationService
    {
        private readonly IUIThreadReadOnlyDataManager _dataManager;
        private readonly IBarsExtrapolationService _barsExtrapolationService;

        public DateTimeCalculationService(IUIThreadReadOnlyDataManager dataManager, IBarsExtrapolationService barsExtrapolationService)
        {
            _dataManager = dataManager;
            _barsExtrapolationService = barsExtrapolationService;
        }

        private int Count => Math.Min(_dataManager.RecordCount, _dataManager.OpenTime.Count);

        /// <summary>
        /// Reads the stored time directly with no range check, so the index must lie inside the
        /// loaded bars.
        /// </summary>
        public DateTime GetOpenTime(int index)
        {
            return _dataManager.OpenTime[index];
        }

        public DateTime GetInterpolatedOpenTime(int index)
        {
            var count = Count;
            // With no bars there is nothing to extrapolate from, so MinValue is returned as the
            // no-time result.
            if (count == 0)
                return DateTime.MinValue;

            if (index < 0)
                return _barsExtrapolationService.GetBarOpenTime(index, 0, GetOpenTime(0));

            if (index >= count)
                return _barsExtrapolationService.GetBarOpenTime(index, count - 1, GetOpenTime(count - 1));

            return GetOpenTime(index);
        }

        public int? GetIndexByInterpolatedOpenTime(DateTime dateTime)
        {
            return GetIndexByInterpolatedOpenTime(dateTime, RoundedTo.Closest);
        }

        /// <summary>
        /// Worked example with open times 10:00, 10:05 and 10:10 and a query of 10:07: the search
        /// stops at low 1. Left then gives 1, Right gives 2, and Closest compares 2 minutes with 3
        /// and gives 1. An exact time returns its own index.
        /// </summary>
        public int? GetIndexByInterpolatedOpenTime(DateTime dateTime, RoundedTo roundedTo)
        {
            var count = Count;
            if (count == 0)
                return null;

            // Before the first bar the index is extrapolated from bar 0, and after the last bar
            // from bar count-1, which mirrors GetInterpolatedOpenTime.
            if (dateTime < GetOpenTime(0))
                return _barsExtrapolationService.GetBarIndex(dateTime, 0, GetOpenTime(0));

            var last = GetOpenTime(count - 1);
            if (dateTime > last)
                return _barsExtrapolationService.GetBarIndex(dateTime, count - 1, last);

            // The last bar opening at or before the date.
            int low = 0, high = count - 1;
            while (low < high)
            {
                // Rounding the middle up keeps low moving when high equals low + 1, so the loop
                // always ends.
                var middle = (low + high + 1) / 2;
                if (GetOpenTime(middle) <= dateTime)
                    low = middle;
                else
                    high = middle - 1;
            }

            // Later times already returned above, so reaching count-1 here means an exact match.
            // The check also keeps low + 1 in range below.
            if (GetOpenTime(low) == dateTime || low == count - 1)
                return low;

            switch (roundedTo)
            {
                case RoundedTo.Left:
                    return low;
                case RoundedTo.Right:
                    return low + 1;
                default:
                    // On a tie the earlier bar wins: equal distances return low.
                    return dateTime - GetOpenTime(low) <= GetOpenTime(low + 1) - dateTime ? low : low + 1;
            }
        }
    }
}
