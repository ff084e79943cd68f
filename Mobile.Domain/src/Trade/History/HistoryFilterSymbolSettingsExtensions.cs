/*
 * Compares two history filter settings by period or by sorting, and tests one setting against the
 * defaults.
 */
namespace Mobile.Domain.Trade.History
{
    public static class HistoryFilterSymbolSettingsExtensions
    {
        /// <summary>Same period; a custom period also needs the same dates.</summary>
        public static bool HasEqualPeriod(this IHistoryFilterSymbolSettings settings, IHistoryFilterSymbolSettings other)
        {
            // Non-custom periods ignore the stored dates, so two Today settings with different
            // FromDateUtc still count as equal.
            return settings.Period == other.Period
                   && (settings.Period != HistoryFilterPeriod.Custom
                       || (settings.FromDateUtc == other.FromDateUtc && settings.ToDateUtc == other.ToDateUtc));
        }

        public static bool HasEqualSorting(this IHistoryFilterSymbolSettings settings, IHistoryFilterSymbolSettings other)
        {
            // Both the sort key and the sort direction must match.
            return settings.SortBy == other.SortBy && settings.SortingType == other.SortingType;
        }

        /// <summary>The defaults: today's history, aggregated, newest first.</summary>
        public static bool IsDefault(this IHistoryFilterSymbolSettings settings)
        {
            // Dates play no part, so any Today setting with these two sort options counts as
            // default.
            return settings.Period == HistoryFilterPeriod.Today
                   && settings.SortBy == HistoryFilterSortByOptions.Aggregated
                   && settings.SortingType == HistoryFilterSortingType.Descending;
        }
    }
}
