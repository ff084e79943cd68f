/*
 * Converts between bar indices, pixels and date-times for a given IDateTimeTransformation, and
 * between UTC and user time. Most methods take the transformation as an argument instead of
 * holding one, so one calculator can work against any view state.
 */
using System;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Chart
{
    public interface IDateTimeTransformationCalculator
    {
        DateTime StartDate(IDateTimeTransformation dateTimeTransformation);

        DateTime EndDate(IDateTimeTransformation dateTimeTransformation);

        TimeSpan UserTimeOffset();

        /// <summary>
        /// The index is a double, so positions between bars can be mapped.
        /// </summary>
        double GetPixelByIndex(IDateTimeTransformation dateTimeTransformation, double index);

        double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime);

        /// <summary>
        /// Overload that adds a RoundedTo argument to the date-time lookup.
        /// </summary>
        double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime, RoundedTo roundedTo);

        // returns index on the left from these pixels
        double GetIndexByPixel(IDateTimeTransformation dateTimeTransformation, double pixel);

        DateTime GetDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel);

#nullable enable
        double GetPixelDistanceFromIndexDistance(IDateTimeTransformation dateTimeTransformation, double indexDistance);

        /// <summary>
        /// These index lookups take no transformation, since their signatures do not depend on
        /// scroll or zoom.
        /// </summary>
        DateTime GetUserDateTimeByIndex(int index);

        DateTime GetDateTimeByIndex(int index);

        /// <summary>
        /// Nullable in and out, so callers have to handle a null result.
        /// </summary>
        int? GetIndexOrNullByDateTime(DateTime? dateTime);

        /// <summary>
        /// Returns a nullable pixel, so a date-time may have no absolute pixel position.
        /// </summary>
        double? GetAbsolutePixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime);

        DateTime GetAbsoluteDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel);

        DateTime UtcToUserTime(DateTime utcDateTime);
#nullable restore
    }
}
