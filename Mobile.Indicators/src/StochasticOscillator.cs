/*
 * Stochastic oscillator indicator: the raw %K for each bar comes from the close's position within
 * the high–low range of MarketSeries. It is averaged with MaType into %K, and the stored %K
 * results are averaged again into %D. Initialize has to run first, and Calculate has to be called
 * for each index in ascending order.
 */
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.Indicators
{
    /// <summary>
    /// Raw %K = 100 * (close - lowest low) / (highest high - lowest low) over KPeriods bars,
    /// %K = its KSlowing average, %D = the DPeriods average of %K.
    /// </summary>
    public class StochasticOscillator : Indicator
    {
        private readonly ValueBuffer _rawK = new ValueBuffer();
        private MovingAverageCalculator _kAverage;
        private MovingAverageCalculator _dAverage;

        public int KPeriods { get; set; } = 9;

        public int KSlowing { get; set; } = 3;

        public int DPeriods { get; set; } = 9;

        public MovingAverageType MaType { get; set; }

        [Output("%D")]
        public DataSeries PercentD { get; set; }

        [Output("%K")]
        public DataSeries PercentK { get; set; }

        protected override void Initialize()
        {
            _kAverage = new MovingAverageCalculator(MaType, KSlowing);
            _dAverage = new MovingAverageCalculator(MaType, DPeriods);
        }

        public override void Calculate(int index)
        {
            var high = PriceRange.Highest(MarketSeries.High, index, KPeriods);
            var low = PriceRange.Lowest(MarketSeries.Low, index, KPeriods);
            // A flat range gives 0. Before the window is full both ends are NaN, which fails the
            // equality test and makes the value NaN. With close 12, low 10 and high 15 the value
            // is 40.
            _rawK[index] = high == low ? 0 : 100 * (MarketSeries.Close[index] - low) / (high - low);
            var k = _kAverage.Calculate(_rawK, index);
            PercentK[index] = k;
            // %D reads _kAverage.Result, so _kAverage has to have been calculated for this index
            // first.
            PercentD[index] = _dAverage.Calculate(_kAverage.Result, index);
        }
    }
}
