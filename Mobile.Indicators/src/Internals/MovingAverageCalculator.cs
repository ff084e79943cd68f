/*
 * Moving average engine used by the indicators. Calculate works out one value from the chosen
 * type, stores it in its own buffer and returns it; Result exposes that buffer. The exponential
 * and Wilder kinds read the value stored for index − 1. The triangular kind first feeds the source
 * to an inner simple calculator and then averages the inner results. Calls have to come in
 * ascending index order, once per index.
 */
using System;

namespace Mobile.Indicators.Internals
{
    /// <summary>
    /// One moving average of a source series; keeps its own results, which the recursive kinds
    /// (exponential, Wilder) and the triangular one read back.
    /// </summary>
    internal sealed class MovingAverageCalculator
    {
        private readonly MovingAverageType _type;
        private readonly int _periods;
        private readonly ValueBuffer _result = new ValueBuffer();
        private readonly MovingAverageCalculator _inner;

        public MovingAverageCalculator(MovingAverageType type, int periods)
        {
            _type = type;
            // Clamping to at least 1 keeps every divisor non-zero; 0 or a negative number acts as
            // 1.
            _periods = Math.Max(1, periods);
            if (type == MovingAverageType.Triangular)
            {
                // A triangular average of 9 is a simple average of 5 taken over a simple average
                // of 5; for 10 it is 5 and then 6.
                _inner = new MovingAverageCalculator(MovingAverageType.Simple, (_periods + 1) / 2);
            }
        }

        public DataSeries Result => _result;

        public double Calculate(DataSeries source, int index)
        {
            var value = CalculateValue(source, index);
            // Storing the value here is what lets the recursive kinds find the previous value and
            // lets other code read Result.
            _result[index] = value;
            return value;
        }

        private double CalculateValue(DataSeries source, int index)
        {
            switch (_type)
            {
                case MovingAverageType.Exponential:
                    // Smoothing factors: exponential with 9 periods gives 0.2, Wilder with 14
                    // gives 1/14.
                    return Recursive(source, index, 2.0 / (_periods + 1));
                case MovingAverageType.WilderSmoothing:
                    return Recursive(source, index, 1.0 / _periods);
                case MovingAverageType.Weighted:
                    return Weighted(source, index);
                case MovingAverageType.Triangular:
                    _inner.Calculate(source, index);
                    return Simple(_inner.Result, index, _periods / 2 + 1);
                default:
                    return Simple(source, index, _periods);
            }
        }

        /// <summary>
        /// Returns NaN before the first full window; any NaN inside the window makes the result
        /// NaN.
        /// </summary>
        public static double Simple(DataSeries source, int index, int periods)
        {
            if (index < periods - 1)
            {
                return double.NaN;
            }
            var sum = 0.0;
            for (var i = index - periods + 1; i <= index; i++)
            {
                sum += source[i];
            }
            return sum / periods;
        }

        private double Weighted(DataSeries source, int index)
        {
            if (index < _periods - 1)
            {
                return double.NaN;
            }
            double sum = 0, weights = 0;
            for (var i = 0; i < _periods; i++)
            {
                // The newest value weighs _periods and the oldest 1: with 3 periods the weights
                // are 3, 2, 1 and their total is 6.
                var weight = _periods - i;
                sum += source[index - i] * weight;
                weights += weight;
            }
            return sum / weights;
        }

        // Seeded with the simple average of the first values that are not NaN, then
        // previous + k * (value - previous).
        private double Recursive(DataSeries source, int index, double k)
        {
            // A non-NaN previous result continues the recursion; otherwise the method tries to
            // seed.
            var previous = index > 0 ? _result[index - 1] : double.NaN;
            if (!double.IsNaN(previous))
            {
                return previous + k * (source[index] - previous);
            }
            var start = index - _periods + 1;
            // A seed happens only where the window starts at index 0 or right after a NaN. With 3
            // periods and NaN, 1, 2, 3, index 3 seeds at 2; a next value of 6 with k = 0.5 gives
            // 4.
            if (start < 0 || double.IsNaN(source[start]) || (start > 0 && !double.IsNaN(source[start - 1])))
            {
                return double.NaN;
            }
            return Simple(source, index, _periods);
        }
    }
}
