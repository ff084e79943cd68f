/*
 * UI-thread message carrying full on-chart indicator and group arrays; record equality compares
 * them by reference.
 */
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record IndicatorsReloadMessage (IndicatorData[] OnChartIndicators, IndicatorGroupData[] IndicatorGroups) : IToUIThreadMessage;
}
