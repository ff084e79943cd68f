/*
 * Immutable analytic event holding a symbol name, chart frame period, plot type and indicator
 * name, all set once in the constructor.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;

namespace Mobile.Domain.Analytic.Events
{
    public class IndicatorAddedEvent : IAnalyticEvent
    {
        /// <summary>
        /// The symbol name comes first and the indicator last, and both are strings, so swapped
        /// arguments compile silently.
        /// </summary>
        public IndicatorAddedEvent(string symbolName, ChartFramePeriod chartFramePeriod,
            ChartPlotType chartType, string indicator)
        {
            SymbolName = symbolName;
            ChartFramePeriod = chartFramePeriod;
            ChartType = chartType;
            Indicator = indicator;
        }

        public string SymbolName { get; }
        public string Indicator { get; }
        public ChartFramePeriod ChartFramePeriod { get; }
        public ChartPlotType ChartType { get; }
    }
}
