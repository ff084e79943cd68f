/*
 * Ichimoku indicator built from mid-ranges, each (highest high + lowest low) / 2 over a window of
 * the market series and NaN before the window is full. Each call writes Tenkan and Kijun at index,
 * the Senkou spans KijunSenPeriods bars ahead, and the Chikou span, the current close,
 * KijunSenPeriods bars back.
 */
using Mobile.Indicators.Attributes;
using Mobile.Indicators.Interfaces;
using Mobile.Indicators.Internals;

namespace Mobile.Indicators
{
    /// <summary>
    /// Tenkan and Kijun are mid-ranges of the last TenkanSenPeriods and KijunSenPeriods bars; the
    /// Senkou spans are plotted KijunSenPeriods bars ahead and the Chikou span (the close) as many
    /// bars back.
    /// </summary>
    public class IchimokuKinkoHyo : Indicator
    {
        public int TenkanSenPeriods { get; set; } = 9;

        public int KijunSenPeriods { get; set; } = 26;

        public int SenkouSpanBPeriods { get; set; } = 52;

        [Output("Tenkan Sen")]
        public DataSeries TenkanSen { get; set; }

        [Output("Kijun Sen")]
        public DataSeries KijunSen { get; set; }

        [Output("Chikou Span")]
        public DataSeries ChikouSpan { get; set; }

        [Output("Senkou Span A")]
        public DataSeries SenkouSpanA { get; set; }

        [Output("Senkou Span B")]
        public DataSeries SenkouSpanB { get; set; }

        public override void Calculate(int index)
        {
            var tenkan = MidRange(index, TenkanSenPeriods);
            var kijun = MidRange(index, KijunSenPeriods);
            TenkanSen[index] = tenkan;
            KijunSen[index] = kijun;
            // The check keeps the back-shifted target non-negative: with 26 periods, index 30
            // writes its close at 4.
            if (index >= KijunSenPeriods)
            {
                ChikouSpan[index - KijunSenPeriods] = MarketSeries.Close[index];
            }
            // The forward shift writes past the current bar: index 100 with 26 periods fills
            // position 126.
            SenkouSpanA[index + KijunSenPeriods] = (tenkan + kijun) / 2;
            SenkouSpanB[index + KijunSenPeriods] = MidRange(index, SenkouSpanBPeriods);
        }

        private double MidRange(int index, int periods)
        {
            return (PriceRange.Highest(MarketSeries.High, index, periods) + PriceRange.Lowest(MarketSeries.Low, index, periods)) / 2;
        }
    }
}
