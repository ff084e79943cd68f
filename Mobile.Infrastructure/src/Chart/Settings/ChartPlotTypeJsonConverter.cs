/*
 * Converts chart plot types to and from the strings stored in JSON settings, with one instance per
 * application. Reading is lenient and writing is strict, so a round trip of any of the five known
 * types gives back the same type.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Chart.Settings
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IChartPlotTypeJsonConverter))]
    public class ChartPlotTypeJsonConverter : IChartPlotTypeJsonConverter
    {
        public ChartPlotType FromJson(string value)
        {
            switch (value)
            {
                case "BarChart": return ChartPlotType.Bar;
                case "CandleStick": return ChartPlotType.Candle;
                case "LineCharts": return ChartPlotType.Line;
                case "DotsChart": return ChartPlotType.Dot;
                case "AreaChart": return ChartPlotType.Area;
                // Any unrecognised string, including null, since a null switch value matches only
                // default, is read as Bar instead of failing.
                default: return ChartPlotType.Bar;
            }
        }

        public string ToJson(ChartPlotType value)
        {
            switch (value)
            {
                case ChartPlotType.Bar: return "BarChart";
                case ChartPlotType.Candle: return "CandleStick";
                case ChartPlotType.Line: return "LineCharts";
                case ChartPlotType.Dot: return "DotsChart";
                case ChartPlotType.Area: return "AreaChart";
                // Writing an undefined enum value, such as a cast integer, throws instead of
                // producing a string that reading would quietly turn into Bar.
                default: throw new InvalidOperationException("Invalid chart plot type");
            }
        }
    }
}
