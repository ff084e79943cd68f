/*
 * Bollinger Bands indicator: for each index it takes the configured moving average of Source and a
 * population standard deviation over the same Periods. It writes the average to Main and adds or
 * subtracts StandardDeviations times that deviation to fill Top and Bottom. Initialize has to run
 * before Calculate, because it builds the averaging calculator.
 */
using System;
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.Indicators
{
    /// <summary>
    /// A moving average with bands StandardDeviations population deviations of the last Periods
    /// values above and below it.
    /// </summary>
    public class BollingerBands : Indicator
    {
        private MovingAverageCalculator _average;

        public DataSeries Source { get; set; }

        public int Periods { get; set; } = 20;

        public double StandardDeviations { get; set; } = 2;

        public MovingAverageType MaType { get; set; }

        [Output("Main")]
        public DataSeries Main { get; set; }

        [Output("Top")]
        public DataSeries Top { get; set; }

        [Output("Bottom")]
        public DataSeries Bottom { get; set; }

        protected override void Initialize()
        {
            _average = new MovingAverageCalculator(MaType, Periods);
        }

        public override void Calculate(int index)
        {
            var main = _average.Calculate(Source, index);
            // The deviation is always measured around a simple mean, whatever MaType is. It is NaN
            // until the window is full and divides by periods: for 1, 2, 3 the mean is 2, the
            // squared sum is 2, and the result is √(2/3) ≈ 0.816.
            var deviation = StandardDeviation(Source, index, Periods);
            Main[index] = main;
            Top[index] = main + StandardDeviations * deviation;
            Bottom[index] = main - StandardDeviations * deviation;
        }

        internal static double StandardDeviation(DataSeries source, int index, int periods)
        {
            var mean = MovingAverageCalculator.Simple(source, index, periods);
            if (double.IsNaN(mean))
            {
                return double.NaN;
            }
            var sum = 0.0;
            for (var i = index - periods + 1; i <= index; i++)
            {
                sum += (source[i] - mean) * (source[i] - mean);
            }
            return Math.Sqrt(sum / periods);
        }
    }
}
