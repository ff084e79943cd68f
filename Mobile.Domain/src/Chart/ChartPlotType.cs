/*
 * Chart plot styles; the later members are aliases, for example Candles and HeikinAshi share
 * CandleSticks' value, so they compare equal at runtime.
 */
namespace Mobile.Domain.Chart
{
    public enum ChartPlotType
    {
        Bars,
        CandleSticks,
        Line,
        Dots,
        Area,
        StepLine,
        Bar = Bars,
        Candle = CandleSticks,
        Candles = CandleSticks,
        Dot = Dots,
        /// <summary>Heikin-Ashi bars are drawn as candles.</summary>
        HeikinAshi = CandleSticks,
    }
}
