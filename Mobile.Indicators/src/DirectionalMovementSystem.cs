/*
 * DI+, DI− and ADX indicator over High, Low and Close of MarketSeries. For each bar it stores the
 * directional movements and the true range in buffers and smooths all three with Wilder averages.
 * From those it derives DI+ and DI−, then a directional index that a fourth Wilder average turns
 * into ADX. Every calculator keeps its own earlier results, so Calculate has to run for each index
 * in ascending order after Initialize.
 */
using System;
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.Indicators
{
    /// <summary>
    /// Wilder's DI+, DI- and ADX over Periods bars.
    /// </summary>
    public class DirectionalMovementSystem : Indicator
    {
        private readonly ValueBuffer _trueRange = new ValueBuffer();
        private readonly ValueBuffer _plusMovement = new ValueBuffer();
        private readonly ValueBuffer _minusMovement = new ValueBuffer();
        private readonly ValueBuffer _directionalIndex = new ValueBuffer();
        private MovingAverageCalculator _trueRangeAverage;
        private MovingAverageCalculator _plusAverage;
        private MovingAverageCalculator _minusAverage;
        private MovingAverageCalculator _adxAverage;

        public int Periods { get; set; } = 14;

        [Output("ADX")]
        public DataSeries Adx { get; set; }

        [Output("DI+")]
        public DataSeries DIPlus { get; set; }

        [Output("DI-")]
        public DataSeries DIMinus { get; set; }

        protected override void Initialize()
        {
            _trueRangeAverage = new MovingAverageCalculator(MovingAverageType.WilderSmoothing, Periods);
            _plusAverage = new MovingAverageCalculator(MovingAverageType.WilderSmoothing, Periods);
            _minusAverage = new MovingAverageCalculator(MovingAverageType.WilderSmoothing, Periods);
            _adxAverage = new MovingAverageCalculator(MovingAverageType.WilderSmoothing, Periods);
        }

        public override void Calculate(int index)
        {
            var high = MarketSeries.High;
            var low = MarketSeries.Low;
            // Bar 0 has no previous bar, so its entries are NaN. With Periods 14 the Wilder
            // averages therefore seed at index 14, the DIs start there, and ADX, whose window has
            // to start right after NaN DX values, first appears at index 27.
            if (index > 0)
            {
                var up = high[index] - high[index - 1];
                var down = low[index - 1] - low[index];
                // Only the larger move counts, and only when it is positive: a high up by 2 and a
                // low down by 1 give +2 and 0.
                _plusMovement[index] = up > down && up > 0 ? up : 0;
                _minusMovement[index] = down > up && down > 0 ? down : 0;
                var previousClose = MarketSeries.Close[index - 1];
                // The previous close widens the range over gaps: high 10, low 8 and previous close
                // 7 give 10 − 7 = 3.
                _trueRange[index] = Math.Max(high[index], previousClose) - Math.Min(low[index], previousClose);
            }
            else
            {
                _plusMovement[index] = _minusMovement[index] = _trueRange[index] = double.NaN;
            }
            var trueRange = _trueRangeAverage.Calculate(_trueRange, index);
            var plusMovement = _plusAverage.Calculate(_plusMovement, index);
            var minusMovement = _minusAverage.Calculate(_minusMovement, index);
            // A zero true range yields 0 instead of a division by zero; a NaN average fails the
            // test, so NaN carries through.
            var plus = trueRange == 0 ? 0 : 100 * plusMovement / trueRange;
            var minus = trueRange == 0 ? 0 : 100 * minusMovement / trueRange;
            // If either DI is NaN, the sum is NaN and fails the zero test, so DX stays NaN until
            // both DIs exist.
            _directionalIndex[index] = plus + minus == 0 ? 0 : 100 * Math.Abs(plus - minus) / (plus + minus);
            DIPlus[index] = plus;
            DIMinus[index] = minus;
            Adx[index] = _adxAverage.Calculate(_directionalIndex, index);
        }
    }
}
