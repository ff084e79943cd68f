/*
 * Record for an indicator group: its indicators, sort order and share of chart height.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages
{
    public record IndicatorGroupData(string Id, IndicatorData[] Indicators, int SortOrder, decimal HeightPercentage);
}
