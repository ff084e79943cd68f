/*
 * Immutable analytic event holding a symbol name, chart frame period, the new plot type and the
 * plot type it replaced, all set once in the constructor.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;

namespace Mobile.Domain.Analytic.Events
{
    public class ChartTypeChangedEvent : IAnalyticEvent
    {
        public ChartTypeChangedEvent(string symbolName, ChartFramePeriod chartFramePeriod, ChartPlotType chartType,
            ChartPlotType previousChartType)
        {
            SymbolName = symbolName;
            ChartFramePeriod = chartFramePeriod;
            ChartType = chartType;
            PreviousChartType = previousChartType;
        }

        /// <summary>
        /// The previous type is the last constructor argument and shares the ChartPlotType type
        /// with the new one, so swapped arguments still compile.
        /// </summary>
        public ChartPlotType PreviousChartType { get; }
        public string SymbolName { get; }
        public ChartFramePeriod ChartFramePeriod { get; }
        public ChartPlotType ChartType { get; }
    }
}
