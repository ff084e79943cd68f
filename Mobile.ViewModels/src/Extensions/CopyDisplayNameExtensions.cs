/*
 * Maps copy trading enums to display text. Some values have hand-written names and the rest go
 * through a regex word splitter. It also turns a statistic period into a fixed number of days.
 */
using System;
using System.Text.RegularExpressions;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.ViewModels.Extensions
{
    /// <summary>
    /// Display names of the copy statistic periods and strategy filter options. Values without an
    /// own name are shown as their words ("MoreThenOneWeek" gives "More then one week").
    /// </summary>
    public static class CopyDisplayNameExtensions
    {
        /// <summary>
        /// TradeMonth reads "1 month", and values not listed fall back to their split words.
        /// </summary>
        public static string ToDisplayName(this TradeStatisticPeriod value) => value switch
        {
            TradeStatisticPeriod.AllTime => "All time",
            TradeStatisticPeriod.ThreeMonths => "3 months",
            TradeStatisticPeriod.TradeMonth => "1 month",
            TradeStatisticPeriod.Year => "1 year",
            _ => ToWords(value)
        };

        /// <summary>Length of the period back from now; AllTime has no length and throws.</summary>
        public static TimeSpan ToTimeSpan(this TradeStatisticPeriod value) => value switch
        {
            TradeStatisticPeriod.ThreeMonths => TimeSpan.FromDays(90),
            TradeStatisticPeriod.TradeMonth => TimeSpan.FromDays(30),
            TradeStatisticPeriod.Year => TimeSpan.FromDays(365),
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };

        /// <summary>
        /// This gives only the words form; ToShortDisplayName gives the compact label.
        /// </summary>
        public static string ToDisplayName(this StrategyRoiPeriod value) => ToWords(value);

        /// <summary>
        /// Synonyms share one short label; for example, Quarter and ThreeMonths both give "3M". Any
        /// value not listed gives "All".
        /// </summary>
        public static string ToShortDisplayName(this StrategyRoiPeriod value) => value switch
        {
            StrategyRoiPeriod.Day => "1D",
            StrategyRoiPeriod.Week or StrategyRoiPeriod.OneWeek => "1W",
            StrategyRoiPeriod.Month or StrategyRoiPeriod.OneMonth or StrategyRoiPeriod.ThirtyDays => "1M",
            StrategyRoiPeriod.Quarter or StrategyRoiPeriod.ThreeMonths => "3M",
            StrategyRoiPeriod.Half or StrategyRoiPeriod.SixMonths => "6M",
            StrategyRoiPeriod.Year or StrategyRoiPeriod.OneYear => "1Y",
            _ => "All"
        };

        public static string ToDisplayName(this StrategyProviderAccountType value) => ToWords(value);

        public static string ToDisplayName(this StrategyAge value) => ToWords(value);

        public static string ToDisplayName(this StrategyFundsInManagement value) => ToWords(value);

        public static string ToDisplayName(this StrategyFollowersAmount value) => ToWords(value);

        public static string ToDisplayName(this StrategyRoi value) => ToWords(value);

        private static string ToWords(Enum value)
        {
            // Inserts a space between a lowercase letter or digit and a following capital, and
            // between a letter and a following digit. For example, "Top10Strategies" gives "Top 10
            // Strategies". Runs of capitals stay together.
            var words = Regex.Replace(value.ToString(), "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Za-z])(?=[0-9])", " ");
            // Keeps the first character and lowercases the rest, so "Top 10 Strategies" becomes
            // "Top 10 strategies" and "ROI" becomes "Roi". A one-character name is returned as it
            // is.
            return words.Length > 1 ? words[0] + words.Substring(1).ToLowerInvariant() : words;
        }
    }
}
