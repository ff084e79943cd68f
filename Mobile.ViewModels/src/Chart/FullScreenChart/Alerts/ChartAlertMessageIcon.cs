/*
 * Icons a chart alert can show: three magnet states and two pin states.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    public enum ChartAlertMessageIcon
    {
        MagnetDisabled,
        MagnetWeak,
        MagnetStrong,
        Pinned,
        Unpinned
    }
}
