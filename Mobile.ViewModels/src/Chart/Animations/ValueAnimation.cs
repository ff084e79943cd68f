/*
 * Interpolates between two numbers over a span timed by the UTC clock, with subclasses shaping
 * progress through AdjustProgress. Start records the endpoints and deadline; GetCurrentValue is
 * then polled for the eased value.
 */
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public abstract class ValueAnimation
    {
        private TimeSpan _animationTime;
        private DateTime _finishTime;
        private double _finishValue;
        private DateTime _startTime;
        private double _startValue;

        protected abstract double AdjustProgress(double progress);

        public void Start(double startValue, double finishValue, TimeSpan animationTime)
        {
            _startValue = startValue;
            _finishValue = finishValue;
            _animationTime = animationTime;
            _startTime = DateTime.UtcNow;
            _finishTime = _startTime.Add(animationTime);
        }

        public double GetCurrentValue()
        {
            var currentTime = DateTime.UtcNow;
            // Past the deadline the exact finish value is returned, so progress above 1 never
            // reaches AdjustProgress; before any Start the deadline is DateTime.MinValue and this
            // returns 0.
            if (currentTime >= _finishTime)
            {
                return _finishValue;
            }

            // Example: 250 ms into a 1000 ms span gives progress 0.25.
            var interpolationProgress = (currentTime - _startTime).TotalMilliseconds / _animationTime.TotalMilliseconds;
            var adjustedProgress = AdjustProgress(interpolationProgress);
            // Example: start 10, finish 20, adjusted progress 0.5 gives 10 + 0.5 * 10 = 15.
            return _startValue + adjustedProgress * (_finishValue - _startValue);
        }

        public bool IsFinished()
        {
            return DateTime.UtcNow >= _finishTime;
        }
    }
}
