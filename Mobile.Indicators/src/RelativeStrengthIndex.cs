/*
 * Relative strength index indicator: each bar's change splits into a gain and a loss buffer, two
 * Wilder averages smooth them, and their ratio becomes a value from 0 to 100. Initialize has to
 * run before Calculate, and indexes have to come in ascending order.
 */
using System;
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.Indicators
{
    /// <summary>
    /// Wilder's RSI: 100 - 100 / (1 + average gain / average loss) over Periods price changes.
    /// </summary>
    public class RelativeStrengthIndex : Indicator
    {
        private readonly ValueBuffer _gains = new ValueBuffer();
        private readonly ValueBuffer _losses = new ValueBuffer();
        private MovingAverageCalculator _averageGain;
        private MovingAverageCalculator _averageLoss;

        public DataSeries Source { get; set; }

        public int Periods { get; set; } = 14;

        [Output("Main")]
        public DataSeries Result { get; set; }

        protected override void Initialize()
        {
            _averageGain = new MovingAverageCalculator(MovingAverageType.WilderSmoothing, Periods);
            _averageLoss = new MovingAverageCalculator(MovingAverageType.WilderSmoothing, Periods);
        }

        public override void Calculate(int index)
        {
            // Bar 0 has no change, so both buffers start with NaN and the averages seed at index
            // Periods.
            var change = index > 0 ? Source[index] - Source[index - 1] : double.NaN;
            _gains[index] = double.IsNaN(change) ? double.NaN : Math.Max(change, 0);
            _losses[index] = double.IsNaN(change) ? double.NaN : Math.Max(-change, 0);
            var gain = _averageGain.Calculate(_gains, index);
            var loss = _averageLoss.Calculate(_losses, index);
            // With no average loss the result is 100, or 50 if there is also no gain. A gain of 2
            // and a loss of 1 give 100 − 100/3 ≈ 66.7, and NaN averages give NaN.
            Result[index] = loss == 0 ? (gain == 0 ? 50 : 100) : 100 - 100 / (1 + gain / loss);
        }
    }
}
