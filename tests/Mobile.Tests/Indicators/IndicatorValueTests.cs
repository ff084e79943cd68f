/*
 * Runs each indicator directly on short hand-made series and compares chosen indexes with values
 * worked out by hand. Series is a list-backed DataSeries. Bars supplies high, low and close to the
 * indicators that read a market data provider. Run initialises an indicator before calculating
 * indexes 0 to 4 in order, because smoothed indicators read their own earlier results.
 */
using System.Collections.Generic;
using Mobile.Indicators;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;
using Xunit;

namespace Mobile.Tests.Indicators
{
    public class IndicatorValueTests
    {
        private sealed class Series : DataSeries
        {
            private readonly List<double> _values = new List<double>();

            public Series(params double[] values)
            {
                _values.AddRange(values);
            }

            /// <summary>
            /// Reads past the end give NaN and writes past it pad with NaN, so warm-up indexes read
            /// as NaN and forward-shifted outputs such as Ichimoku's spans can land beyond the last
            /// bar.
            /// </summary>
            public double this[int index]
            {
                get => index < _values.Count ? _values[index] : double.NaN;
                set
                {
                    while (_values.Count <= index) _values.Add(double.NaN);
                    _values[index] = value;
                }
            }

            public int Count => _values.Count;
        }

        private sealed class Bars : MarketSeries, IMarketDataProvider
        {
            public DataSeries Open { get; set; }
            public DataSeries High { get; set; }
            public DataSeries Low { get; set; }
            public DataSeries Close { get; set; }
            public MarketSeries BaseSeries => this;
        }

        private static readonly double[] Closes = { 2, 4, 6, 8, 4 };

        private static void Run(Indicator indicator)
        {
            indicator.InitializeInternal();
            for (var i = 0; i < Closes.Length; i++)
            {
                indicator.CalculateInternal(i);
            }
        }

        [Fact]
        public void MovingAverages()
        {
            var sma = new SimpleMovingAverage { Source = new Series(Closes), Periods = 3, Result = new Series() };
            var ema = new ExponentialMovingAverage { Source = new Series(Closes), Periods = 3, Result = new Series() };
            Run(sma);
            Run(ema);
            Assert.True(double.IsNaN(sma.Result[1]));
            Assert.Equal(new[] { 4.0, 6, 6 }, new[] { sma.Result[2], sma.Result[3], sma.Result[4] });
            // The EMA weight is 2/(3+1)=0.5, seeded at index 2 with the simple average 4. It then
            // gives 0.5·8+0.5·4=6 and 0.5·4+0.5·6=5.
            Assert.Equal(new[] { 4.0, 6, 5 }, new[] { ema.Result[2], ema.Result[3], ema.Result[4] });
        }

        [Fact]
        public void RelativeStrengthIndexUsesWilderAverages()
        {
            var rsi = new RelativeStrengthIndex { Source = new Series(1, 2, 4, 3, 5), Periods = 2, Result = new Series() };
            Run(rsi);
            // The changes are +1,+2,-1,+2. At index 2 the average gain is 1.5 and the loss 0,
            // giving 100. Wilder's (previous·1+current)/2 then gives gain 0.75 and loss 0.5 (RS
            // 1.5, RSI 60), and then gain 1.375 and loss 0.25 (RS 5.5).
            Assert.Equal(100, rsi.Result[2], 6);
            Assert.Equal(60, rsi.Result[3], 6);
            Assert.Equal(100 - 100 / 6.5, rsi.Result[4], 6);
        }

        [Fact]
        public void BollingerBandsAndMacd()
        {
            var bands = new BollingerBands { Source = new Series(Closes), Periods = 3, StandardDeviations = 2, Main = new Series(), Top = new Series(), Bottom = new Series() };
            Run(bands);
            Assert.Equal(6, bands.Main[4], 6);
            // The deviation is the population one: around the mean 6 of 6,8,4 the squares 0,4,4
            // average to 8/3, and around the mean 4 of 2,4,6 the squares 4,0,4 give the same.
            Assert.Equal(6 + 2 * System.Math.Sqrt(8.0 / 3), bands.Top[4], 6);
            Assert.Equal(4 - 2 * System.Math.Sqrt(8.0 / 3), bands.Bottom[2], 6);

            var macd = new MacdHistogram { Source = new Series(Closes), ShortCycle = 2, LongCycle = 3, SignalPeriods = 2, Macd = new Series(), Signal = new Series(), Histogram = new Series() };
            Run(macd);
            // EMA(2), seeded with 3 at index 1, runs 5,7,5, and EMA(3) runs 4,6,5, so MACD is
            // 1,1,0 from index 2. The signal seeds at index 3 with (1+1)/2=1 and then becomes
            // 2/3·0+1/3·1=1/3, leaving a histogram of 0-1/3.
            Assert.Equal(0, macd.Macd[4], 6);
            Assert.Equal(1, macd.Signal[3], 6);
            Assert.Equal(-1.0 / 3, macd.Histogram[4], 6);
        }

        [Fact]
        public void StochasticReadsHighLowClose()
        {
            var bars = new Bars { High = new Series(3, 5, 7, 9, 8), Low = new Series(1, 2, 4, 5, 3), Close = new Series(Closes) };
            var stochastic = new StochasticOscillator { KPeriods = 3, KSlowing = 1, DPeriods = 2, MarketDataProvider = bars, PercentK = new Series(), PercentD = new Series() };
            Run(stochastic);
            // %K is 100·(close-lowest low)/(highest high-lowest low) over three bars. Index 2
            // gives (6-1)/(7-1) and index 4 gives (4-3)/(9-3). %D averages index 3's 6/7 with
            // index 4's 1/6.
            Assert.Equal(100 * 5 / 6.0, stochastic.PercentK[2], 6);
            Assert.Equal(100 / 6.0, stochastic.PercentK[4], 6);
            Assert.Equal((600 / 7.0 + 100 / 6.0) / 2, stochastic.PercentD[4], 6);
        }
            [Fact]
        public void WeightedMovingAverageWeighsRecentBarsMore()
        {
            var wma = new WeightedMovingAverage { Source = new Series(Closes), Periods = 3, Result = new Series() };
            Run(wma);
            Assert.True(double.IsNaN(wma.Result[1]));
            // Weights 1,2,3 sum to 6 with the newest bar heaviest: 2+8+18=28, 4+12+24=40 and
            // 6+16+12=34.
            Assert.Equal(new[] { 28 / 6.0, 40 / 6.0, 34 / 6.0 }, new[] { wma.Result[2], wma.Result[3], wma.Result[4] });
        }

        [Fact]
        public void IchimokuShiftsSpansByKijunPeriods()
        {
            var bars = new Bars { High = new Series(3, 5, 7, 9, 8), Low = new Series(1, 2, 4, 5, 3), Close = new Series(Closes) };
            var ichimoku = new IchimokuKinkoHyo { TenkanSenPeriods = 2, KijunSenPeriods = 3, SenkouSpanBPeriods = 4, MarketDataProvider = bars,
                TenkanSen = new Series(), KijunSen = new Series(), ChikouSpan = new Series(), SenkouSpanA = new Series(), SenkouSpanB = new Series() };
            Run(ichimoku);
            // Tenkan and Kijun take the midpoint of the highest high and lowest low: 7 and 2 give
            // 4.5, and 9 and 2 give 5.5. ChikouSpan[1] is index 4's close moved back three bars.
            // SpanA[6] is (6.5+5.5)/2 from index 3 moved forward three. SpanB[7] is index 4's
            // four-bar midpoint, 5.5.
            Assert.Equal(4.5, ichimoku.TenkanSen[2], 6);
            Assert.Equal(5.5, ichimoku.KijunSen[3], 6);
            Assert.Equal(4, ichimoku.ChikouSpan[1], 6);
            Assert.Equal(6, ichimoku.SenkouSpanA[6], 6);
            Assert.Equal(5.5, ichimoku.SenkouSpanB[7], 6);
        }

        [Fact]
        public void DirectionalMovementSystemUsesWilderSmoothing()
        {
            var bars = new Bars { High = new Series(3, 5, 7, 9, 8), Low = new Series(1, 2, 4, 5, 3), Close = new Series(Closes) };
            var dms = new DirectionalMovementSystem { Periods = 2, MarketDataProvider = bars, Adx = new Series(), DIPlus = new Series(), DIMinus = new Series() };
            Run(dms);
            // True ranges run 3,3,4,5 and +DM 2,2,2,0. Wilder averages seed at index 2 with +DM 2
            // and TR 3. They give 2 and 3.5 at index 3, and 1 and 4.25 at index 4, where the -DM
            // average also reaches 1.
            Assert.Equal(200 / 3.5, dms.DIPlus[3], 6);
            Assert.Equal(100 / 4.25, dms.DIMinus[4], 6);
            // DX is 100 at indexes 2 and 3 because -DI is 0, so ADX seeds at 100. At index 4 both
            // DIs are equal, DX is 0, and ADX becomes (100+0)/2=50.
            Assert.Equal(100, dms.Adx[3], 6);
            Assert.Equal(50, dms.Adx[4], 6);
        }
    }
}
