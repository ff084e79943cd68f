/*
 * Exponential moving average indicator: Initialize creates one exponential MovingAverageCalculator
 * over Periods, and Calculate writes its value for each index to Result; the value is NaN until
 * its first seed.
 */
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.Indicators
{
    public class ExponentialMovingAverage : Indicator
    {
        private MovingAverageCalculator _average;

        public DataSeries Source { get; set; }

        public int Periods { get; set; } = 14;

        [Output("Main")]
        public DataSeries Result { get; set; }

        protected override void Initialize()
        {
            _average = new MovingAverageCalculator(MovingAverageType.Exponential, Periods);
        }

        public override void Calculate(int index)
        {
            Result[index] = _average.Calculate(Source, index);
        }
    }
}
