/*
 * Converts between bar indices, screen pixels and times for the chart's horizontal axis. It uses
 * the state in an IDateTimeTransformation together with an injected service that maps indices to
 * interpolated open times and back. Pixel math is linear: each bar takes TotalBarWidthPixels,
 * counted from the anchor index in XCoordinate. The absolute variants interpolate between
 * neighbouring bars' times, so a time that falls inside a bar maps to a fractional pixel position.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.TrendBars;
using Mobile.Domain.TrendBars.ExtrapolationBars;
using Mobile.Domain.User;
using System;

namespace Mobile.ViewModels.Chart
{
    public sealed class DateTimeTransformationCalculator : IDateTimeTransformationCalculator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DateTimeTransformationCalculator");

        private readonly IDateTimeCalculationService _dateTimeCalculationService;
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        public DateTimeTransformationCalculator(IDateTimeCalculationService dateTimeCalculationService, IUserTimeOffsetService userTimeOffsetService)
        {
            _dateTimeCalculationService = dateTimeCalculationService;
            _userTimeOffsetService = userTimeOffsetService;
        }

        public DateTime StartDate(IDateTimeTransformation dateTimeTransformation)
        {
            return _dateTimeCalculationService.GetInterpolatedOpenTime(dateTimeTransformation.XCoordinate.Index);
        }

        /// <summary>
        /// The end index is clamped to the last available data index. For example, EndIndex 120
        /// with EndOfAvailableDataIndex 110 returns the open time of index 110.
        /// </summary>
        public DateTime EndDate(IDateTimeTransformation dateTimeTransformation)
        {
            var lastIndex = dateTimeTransformation.EndIndex > dateTimeTransformation.EndOfAvailableDataIndex ? dateTimeTransformation.EndOfAvailableDataIndex : dateTimeTransformation.EndIndex;
            return _dateTimeCalculationService.GetInterpolatedOpenTime(lastIndex);
        }

        public TimeSpan UserTimeOffset()
        {
            return _userTimeOffsetService.UserTimeOffset;
        }

        /// <summary>
        /// With DistanceBetweenBarsPixels 2, OffsetPixels 5, anchor index 100 and
        /// TotalBarWidthPixels 10, the first-bar offset is -3, so index 103 maps to -3 + 3 * 10 =
        /// 27.
        /// </summary>
        public double GetPixelByIndex(IDateTimeTransformation dateTimeTransformation, double index)
        {
            return GetOffsetOfFirstBar(dateTimeTransformation) + (index - dateTimeTransformation.XCoordinate.Index) * dateTimeTransformation.ZoomParameters.TotalBarWidthPixels;
        }

        public double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime)
        {
            return GetPixelByDateTime(dateTimeTransformation, dateTime, RoundedTo.NearestBar);
        }

        public double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime, RoundedTo roundedTo)
        {
            // If the time cannot be mapped to an index, the method returns 0, which looks the same
            // as pixel 0.
            var indexByInterpolatedOpenTime = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime, roundedTo);

            if (!indexByInterpolatedOpenTime.HasValue)
            {
                return 0;
            }

            return GetPixelByIndex(dateTimeTransformation, indexByInterpolatedOpenTime.Value);
        }

        /// <summary>
        /// This is the inverse of GetPixelByIndex: with the numbers above, pixel 27 gives (27 + 3)
        /// / 10 + 100 = 103.
        /// </summary>
        public double GetIndexByPixel(IDateTimeTransformation dateTimeTransformation, double pixel)
        {
            return (pixel - GetOffsetOfFirstBar(dateTimeTransformation))
                / dateTimeTransformation.ZoomParameters.TotalBarWidthPixels + dateTimeTransformation.XCoordinate.Index;
        }

        public DateTime GetDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel)
        {
            // A NaN pixel is replaced with 0 so that the flooring and the index lookup always get
            // a number.
            if (double.IsNaN(pixel))
            {
                pixel = 0;
            }

            // Floor, rather than truncation, maps any pixel inside a bar, including at negative
            // indices, to that bar's index.
            var index = (int)Math.Floor(GetIndexByPixel(dateTimeTransformation, pixel));

            return GetDateTimeByIndex(index);
        }

        public double GetPixelDistanceFromIndexDistance(IDateTimeTransformation dateTimeTransformation, double indexDistance)
        {
            return indexDistance * dateTimeTransformation.ZoomParameters.TotalBarWidthPixels;
        }

        public DateTime GetUserDateTimeByIndex(int index)
        {
            var utcDateTime = GetDateTimeByIndex(index);

            return _userTimeOffsetService.UtcToUserTime(utcDateTime);
        }

        public DateTime GetDateTimeByIndex(int index)
        {
            return _dateTimeCalculationService.GetInterpolatedOpenTime(index);
        }

        public int? GetIndexOrNullByDateTime(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
            {
                return null;
            }

            return _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime.Value);
        }

        public double? GetAbsolutePixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime)
        {
            // SeriesOrUp rounding yields the bar at or after the time, so the time lies between
            // the left bar (one index before) and this one.
            var indexByInterpolatedOpenTime = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime, RoundedTo.SeriesOrUp);
            int? leftIndex = indexByInterpolatedOpenTime - 1;

            // A null index from the lookup makes leftIndex null, and then no pixel is produced.
            if (leftIndex == null)
            {
                return null;
            }

            var dateTimeLeft = GetDateTimeByIndex(leftIndex.Value);
            var dateTimeRight = GetDateTimeByIndex(indexByInterpolatedOpenTime.Value);

            // For example, a left bar at 10:00 and a right bar at 10:05 with a time of 10:02 give
            // a ratio of 0.4, so absoluteIndex is leftIndex + 0.4. When the bars have equal times,
            // the ratio falls back to 0.
            var nominator = (dateTime - dateTimeLeft).TotalMilliseconds;
            var denominator = (dateTimeRight - dateTimeLeft).TotalMilliseconds;
            var timeRatio = Math.Abs(denominator) > double.Epsilon ? nominator / denominator : 0d;
            var absoluteIndex = timeRatio + leftIndex.Value;

            var pixel = GetPixelByIndex(dateTimeTransformation, absoluteIndex);

            if (double.IsNaN(pixel))
            {
                _logger.Info($"dateTime: {dateTime}, dateTimeLeft: {dateTimeLeft}, dateTimeRight: {dateTimeRight}");
                _logger.Info($"indexLeft: {leftIndex}, indexRight: {indexByInterpolatedOpenTime}, timeRatio: {timeRatio}, absoluteIndex: {absoluteIndex}");
                _logger.Error("CTXM-9724 result is NaN");
            }
            return pixel;
        }

        /// <summary>
        /// The index is truncated toward zero, and the fractional part scales the time span to the
        /// next bar. At a negative fractional index, the ratio is negative and the result is
        /// extrapolated linearly from the truncated bar.
        /// </summary>
        public DateTime GetAbsoluteDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel)
        {
            var doubleIndex = GetIndexByPixel(dateTimeTransformation, pixel);
            var index = (int)doubleIndex;
            var timeRatio = doubleIndex - index;
            var dateTimeLeft = GetDateTimeByIndex(index);
            var dateTimeRight = GetDateTimeByIndex(index + 1);
            var difference = dateTimeRight - dateTimeLeft;

            var newDateTime = dateTimeLeft + TimeSpan.FromMilliseconds(timeRatio * difference.TotalMilliseconds);
            return newDateTime;
        }

        public DateTime UtcToUserTime(DateTime utcDateTime)
        {
            return _userTimeOffsetService.UtcToUserTime(utcDateTime);
        }

        /// <summary>
        /// This is the pixel position of the anchor bar: the bar gap minus how far the anchor is
        /// shifted by OffsetPixels.
        /// </summary>
        private static double GetOffsetOfFirstBar(IDateTimeTransformation dateTimeTransformation)
        {
            return dateTimeTransformation.ZoomParameters.DistanceBetweenBarsPixels - dateTimeTransformation.XCoordinate.OffsetPixels;
        }
    }
}
