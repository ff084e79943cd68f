/*
 * Turns the calculator's monthly follower averages into three bars scaled against the largest
 * average. All values are computed once in the constructor and never change afterwards.
 */
using System;
using System.Linq;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>
    /// Bars of the average followers count of the last three months (oldest first): each bar's
    /// percent is its average against the highest of the three, its label the month's short name.
    /// </summary>
    public class StrategyProviderFollowersChartViewModel : ViewModel, IStrategyProviderFollowersChartViewModel
    {
        public StrategyProviderFollowersChartViewModel(IStrategyProviderFollowersChart strategyProviderFollowersChart,
                                                       IStrategyProviderDetails strategyProviderDetails,
                                                       IStrategyProviderAverageFollowersCalculator averageFollowersCalculator)
        {
            // Materialised once so that Max and the three index reads use the same sequence.
            // Indexes 0 to 2 need at least three months, and Max needs at least one.
            var months = averageFollowersCalculator.GetAverageFollowersForLastThreeMonth(strategyProviderFollowersChart, strategyProviderDetails).ToArray();
            var maximum = months.Max(month => month.AverageFollowersCount);

            (Month1Percent, Month1FormattedLabel) = GetBar(months[0], maximum);
            (Month2Percent, Month2FormattedLabel) = GetBar(months[1], maximum);
            (Month3Percent, Month3FormattedLabel) = GetBar(months[2], maximum);
        }

        public int Month1Percent { get; }
        public string Month1FormattedLabel { get; }

        public int Month2Percent { get; }
        public string Month2FormattedLabel { get; }

        public int Month3Percent { get; }
        public string Month3FormattedLabel { get; }

        private static (int, string) GetBar(IStrategyProviderFollowersChartMonth month, int maximum)
        {
            // For example, averages 40, 80 and 100 against a maximum of 100 give 40, 80 and 100.
            // Against a maximum of 200, an average of 33 gives Math.Round(16.5), which is 16 under
            // the default to-even rounding. A zero maximum gives 0 for every bar, so there is no
            // division by zero.
            var percent = maximum == 0 ? 0 : (int)Math.Round(100.0 * month.AverageFollowersCount / maximum);
            // The MMM format gives the abbreviated month name.
            return (percent, month.Month.ToString("MMM"));
        }

        public void Dispose()
        {
        }
    }
}
