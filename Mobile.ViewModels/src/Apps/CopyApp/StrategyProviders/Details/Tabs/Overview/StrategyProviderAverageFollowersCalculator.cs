/*
 * Produces three monthly averages from the followers chart: the current UTC month and the two
 * before it. Each month runs from its first day up to, but not including, the first day of the
 * next month.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// Averages the daily followers count of each of the last three calendar months (oldest first),
    /// counting only days since the strategy was created; a month without such days gives zero.
    /// </summary>
    public class StrategyProviderAverageFollowersCalculator : IStrategyProviderAverageFollowersCalculator
    {
        public IEnumerable<IStrategyProviderFollowersChartMonth> GetAverageFollowersForLastThreeMonth(IStrategyProviderFollowersChart strategyProviderFollowersChart,
                                                                                                      IStrategyProviderDetails strategyProviderDetails)
        {
            var now = DateTime.UtcNow;
            var currentMonth = new DateTime(now.Year, now.Month, 1);
            // A chart without days still yields three months, each with a zero average.
            var days = strategyProviderFollowersChart.Days ?? (IReadOnlyList<IStrategyProviderFollowersChartDay>)Array.Empty<IStrategyProviderFollowersChartDay>();
            var result = new List<IStrategyProviderFollowersChartMonth>();
            for (var i = 2; i >= 0; i--)
            {
                var monthStart = currentMonth.AddMonths(-i);
                var monthEnd = monthStart.AddMonths(1);
                // CreationUtcTime.Date drops the time of day, so a day dated on the creation day
                // itself still counts.
                var counts = days.Where(d => d.Date >= monthStart && d.Date < monthEnd && d.Date >= strategyProviderDetails.CreationUtcTime.Date)
                                 .Select(d => d.FollowersCount)
                                 .ToList();
                // Math.Round without a mode rounds halves to the even number. Counts 2 and 3
                // average 2.5 and give 2, while counts 3 and 4 average 3.5 and give 4.
                var average = counts.Count == 0 ? 0 : (int)Math.Round(counts.Average());
                result.Add(new StrategyProviderFollowersChartMonth(monthStart, average));
            }
            return result;
        }
    }
}
