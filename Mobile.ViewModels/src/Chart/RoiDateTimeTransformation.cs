/*
 * Maps linearly between horizontal pixels and times across a span: pixel 0 is startDate and pixel
 * width is endDate.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public class RoiDateTimeTransformation : IRoiDateTimeTransformation
    {
        private readonly TimeSpan _deltaTimeSpan;
        private readonly DateTime _endDate;
        private readonly DateTime _startDate;
        private readonly float _width;

        public RoiDateTimeTransformation(DateTime startDate, DateTime endDate, float width)
        {
            _startDate = startDate;
            _endDate = endDate;
            _deltaTimeSpan = endDate - _startDate;
            _width = width;
        }

        public DateTime GetUserDateTimeByPixel(double pixel)
        {
            double proportion = pixel / _width;
            // The checked cast throws OverflowException when the scaled ticks fall outside long
            // range instead of wrapping. Example: a 10-day span at pixel 50 of 100 adds 5 days.
            long deltaTimeSpanTicks = checked((long)(_deltaTimeSpan.Ticks * proportion));
            return _startDate.AddTicks(deltaTimeSpanTicks);
        }

        public double GetPixelByDateTime(DateTime dateTime)
        {
            TimeSpan timeSpan = _endDate - dateTime;
            // Measured back from endDate, the proportion is 1 at endDate and 0 at startDate. With
            // a zero-length span the double division gives NaN or infinity.
            double proportion = 1 - ((double)timeSpan.Ticks / _deltaTimeSpan.Ticks);
            return proportion * _width;
        }
    }
}
