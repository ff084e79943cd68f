/*
 * Each enum gets a ToDisplayName mapping that mixes localized strings with fixed English text.
 * Each also gets a string extension that finds the enum value whose display name equals the given
 * text.
 */
using System;
using System.Linq;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Trade.History;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    /// <summary>
    /// Display names of the history filter and magnet options, and the way back from a display name
    /// (an unknown name gives the type's first value).
    /// </summary>
    public static class DisplayNameExtensions
    {
        /// <summary>
        /// Every period other than Today and ForTheLastMonth shows as "Custom". Several periods can
        /// therefore share that name, and they all parse back to the first of them in numeric
        /// order.
        /// </summary>
        public static string ToDisplayName(this HistoryFilterPeriod value) => value switch
        {
            HistoryFilterPeriod.Today => MobileStrings.Today,
            HistoryFilterPeriod.ForTheLastMonth => "Last month",
            _ => "Custom"
        };

        public static string ToDisplayName(this HistoryFilterSortByOptions value) => value switch
        {
            HistoryFilterSortByOptions.CloseAndOpenTime => "Close and open time",
            HistoryFilterSortByOptions.Closed => MobileStrings.Closed,
            HistoryFilterSortByOptions.Opened => "Opened",
            HistoryFilterSortByOptions.Size => MobileStrings.Size,
            HistoryFilterSortByOptions.PL => "P&L",
            _ => value.ToString()
        };

        /// <summary>
        /// Anything other than Ascending reads "Descending".
        /// </summary>
        public static string ToDisplayName(this HistoryFilterSortingType value) =>
            value == HistoryFilterSortingType.Ascending ? "Ascending" : "Descending";

        /// <summary>
        /// Magnet types not listed show their enum name.
        /// </summary>
        public static string ToDisplayName(this MagnetType value) => value switch
        {
            MagnetType.Disabled => "Off",
            MagnetType.Strong => MobileStrings.Strong,
            MagnetType.OpenClose => "Open/Close",
            _ => value.ToString()
        };

        public static HistoryFilterPeriod ToHistoryFilterPeriod(this string displayName) => Parse<HistoryFilterPeriod>(displayName, ToDisplayName);

        public static HistoryFilterSortByOptions ToHistoryFilterSortByOptions(this string displayName) => Parse<HistoryFilterSortByOptions>(displayName, ToDisplayName);

        public static HistoryFilterSortingType ToHistoryFilterSortType(this string displayName) => Parse<HistoryFilterSortingType>(displayName, ToDisplayName);

        public static MagnetType ToMagnetType(this string displayName) => Parse<MagnetType>(displayName, ToDisplayName);

        /// <summary>
        /// Tries each value in the enum's numeric order and keeps the first whose display name
        /// equals the text exactly, with case counted. With no match, FirstOrDefault gives
        /// default(T).
        /// </summary>
        private static T Parse<T>(string displayName, Func<T, string> toDisplayName) where T : struct, Enum =>
            Enum.GetValues(typeof(T)).Cast<T>().FirstOrDefault(value => toDisplayName(value) == displayName);
    }
}
