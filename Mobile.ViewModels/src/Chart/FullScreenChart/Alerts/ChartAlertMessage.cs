/*
 * Immutable title-and-icon pair carried from ShowAlert to the alert panel.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
	public record ChartAlertMessage(
		string Title,
		ChartAlertMessageIcon Icon
	) : IChartAlertMessage;
}
