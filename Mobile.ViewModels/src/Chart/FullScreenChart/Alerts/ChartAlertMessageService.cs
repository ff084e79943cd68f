/*
 * Turns ShowAlert calls into MessageAdded events. The container registers one shared instance
 * under both interfaces, so alerts raised through one interface reach subscribers of the other.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
	[Export(InstanceKind.Singleton, typeof(IChartAlertMessageService), typeof(IChartAlertMessageProvider))]
	public class ChartAlertMessageService : IChartAlertMessageService, IChartAlertMessageProvider
	{
		public event System.Action<IChartAlertMessage> MessageAdded;

		public void ShowAlert(string title, ChartAlertMessageIcon icon)
		{
			var alertMessage = new ChartAlertMessage(title, icon);

			Core.Tools.Extensions.EventExtensions.Raise(this.MessageAdded, (IChartAlertMessage) alertMessage);
		}
	}
}
