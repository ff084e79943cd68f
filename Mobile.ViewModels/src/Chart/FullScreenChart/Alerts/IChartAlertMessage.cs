/*
 * A chart alert to display, made of a title text and an icon.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    public interface IChartAlertMessage
    {
        string Title { get; }

        ChartAlertMessageIcon Icon { get; }
    }
}
