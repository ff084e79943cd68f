/*
 * MACD indicator: two exponential averages of Source give the MACD line, which is stored in a
 * buffer so that a third exponential average can smooth it into the signal. The histogram is their
 * difference. Initialize has to run first, and Calculate has to be called for every index in
 * ascending order.
 */
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.Indicators
{
    /// <summary>
    /// MACD = EMA(ShortCycle) - EMA(LongCycle), Signal = EMA(SignalPeriods) of MACD,
    /// Histogram = MACD - Signal.
    /// </summary>
    public class MacdHistogram : Indicator
    {
        private readonly ValueBuffer _macd = new ValueBuffer();
        private MovingAverageCalculator _shortAverage;
        private MovingAverageCalculator _longAverage;
        private MovingAverageCalculator _signalAverage;

        public DataSeries Source { get; set; }

        public int LongCycle { get; set; } = 26;

        public int ShortCycle { get; set; } = 12;

        public int SignalPeriods { get; set; } = 9;

        [Output("Histogram")]
        public DataSeries Histogram { get; set; }

        [Output("MACD")]
        public DataSeries Macd { get; set; }

        [Output("Signal")]
        public DataSeries Signal { get; set; }

        protected override void Initialize()
        {
            _shortAverage = new MovingAverageCalculator(MovingAverageType.Exponential, ShortCycle);
            _longAverage = new MovingAverageCalculator(MovingAverageType.Exponential, LongCycle);
            _signalAverage = new MovingAverageCalculator(MovingAverageType.Exponential, SignalPeriods);
        }

        public override void Calculate(int index)
        {
            // Both averages use the same bar. With defaults and a source that is valid from index
            // 0, the long average seeds at index 25, so MACD is NaN before that.
            var macd = _shortAverage.Calculate(Source, index) - _longAverage.Calculate(Source, index);
            _macd[index] = macd;
            // The signal seeds once its 9-value window starts right after NaN MACD values, which
            // is index 33 with defaults; the histogram is NaN until then.
            var signal = _signalAverage.Calculate(_macd, index);
            Macd[index] = macd;
            Signal[index] = signal;
            Histogram[index] = macd - signal;
        }
    }
}
