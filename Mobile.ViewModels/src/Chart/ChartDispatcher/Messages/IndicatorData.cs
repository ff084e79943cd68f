/*
 * Record describing one indicator instance: its type id, values, line styles and sort order.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages
{
    public record IndicatorData(string InstanceId, string TypeId, Dictionary<string, object> Values, IReadOnlyList<IndicatorLineStyle> LineStyles, int SortOrder);
}
