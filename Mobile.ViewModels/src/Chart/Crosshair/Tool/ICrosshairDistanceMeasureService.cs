/*
 * Holds the formatted price and index distances between two crosshair points for the UI and raises
 * Updated after refreshing them.
 */
using System;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    /// <summary>
    /// Serve exactly to be ObservableViewModel to UI crosshair distance
    /// </summary>
    public interface ICrosshairDistanceMeasureService
    {
        string PriceDistance { get; }

        string DateTimeIndexDistance { get; }

        /// <summary>
        /// Every point argument is nullable, so one or both ends may be missing; the formatter
        /// comes with each call, so the precision used can change between calls.
        /// </summary>
        void UpdateIfNeeded(
            double? priceStart,
            double? priceEnd,
            int? dateTimeStartIndex,
            int? dateTimeEndIndex,
            IPriceDistanceFormatter formatter);

        event Action Updated;
    }
}
