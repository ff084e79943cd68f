/*
 * Immutable analytic event holding a tool name and a symbol name as strings, plus the chart frame
 * period and plot type as domain types, all stored without checks.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;

namespace Mobile.Domain.Analytic.Events
{
    public class ToolAppliedEvent : IAnalyticEvent
    {
        public ToolAppliedEvent(string tool, string symbolName, ChartFramePeriod chartFramePeriod, ChartPlotType chartType)
        {
            Tool = tool;
            SymbolName = symbolName;
            ChartFramePeriod = chartFramePeriod;
            ChartType = chartType;
        }

        public string Tool { get; }
        public string SymbolName { get; }
        public ChartFramePeriod ChartFramePeriod { get; }
        public ChartPlotType ChartType { get; }
    }
}
