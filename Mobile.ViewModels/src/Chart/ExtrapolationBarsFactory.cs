/*
 * Returns a service whose two methods are inverse linear maps between bar index and open time
 * around a given start index and date. Both use the same step. Because the step is recomputed on
 * every call, the same arguments can give new results as records load.
 */
using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.TrendBars.ExtrapolationBars;

namespace Mobile.ViewModels.Chart
{
    public static class ExtrapolationBarsFactory
    {
        /// <summary>
        /// Bars beyond the loaded data are spaced by the average distance between the loaded open
        /// times, read again on every call so that it follows the data.
        /// </summary>
        public static IBarsExtrapolationService CreateAverageOld(IUIThreadReadOnlyDataManager dataManager)
        {
            return new AverageBarsExtrapolationService(dataManager);
        }

        private sealed class AverageBarsExtrapolationService : IBarsExtrapolationService
        {
            private static readonly TimeSpan DefaultBarDuration = TimeSpan.FromMinutes(1);
            private readonly IUIThreadReadOnlyDataManager _dataManager;

            public AverageBarsExtrapolationService(IUIThreadReadOnlyDataManager dataManager)
            {
                _dataManager = dataManager;
            }

            public int GetBarIndex(DateTime searchBarDate, int startBarIndex, DateTime startDateUtc)
            {
                // Example: with a 5-minute step, start index 2 at 10:10 and a search time of
                // 10:22, the offset is 12/5 = 2.4, which rounds to 2, giving index 4. Math.Round
                // rounds halves to even, so an offset of 2.5 also gives 2.
                return startBarIndex + (int)Math.Round((searchBarDate - startDateUtc).Ticks / (double)GetAverageBarDuration().Ticks);
            }

            public DateTime GetBarOpenTime(int searchBarIndex, int startBarIndex, DateTime startDateUtc)
            {
                return startDateUtc + TimeSpan.FromTicks(GetAverageBarDuration().Ticks * (searchBarIndex - startBarIndex));
            }

            private TimeSpan GetAverageBarDuration()
            {
                var openTime = _dataManager.OpenTime;
                // The smaller of the two counts keeps every index read below within both the open
                // time list and the record count.
                var count = Math.Min(openTime.Count, _dataManager.RecordCount);
                if (count < 2)
                    return DefaultBarDuration;

                var average = (openTime[count - 1] - openTime[0]).Ticks / (count - 1);
                // Example: open times of 10:00, 10:05 and 10:10 give 10 minutes over 2 gaps, so
                // the step is 5 minutes. A zero or negative span falls back to one minute.
                return average > 0 ? TimeSpan.FromTicks(average) : DefaultBarDuration;
            }
        }
    }
}
