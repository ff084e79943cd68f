/*
 * Chart setting toggle for showing price alerts. The base reads ChartOptions.ShowPriceAlerts from
 * the chart JSON context through the lambda, and SetValue writes the user's choice back to that
 * same property.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartPriceAlertsOptionViewModel))]
	public class ChartPriceAlertsOptionViewModel : ChartJsonBooleanOptionViewModelBase,
		IChartPriceAlertsOptionViewModel
	{
		public ChartPriceAlertsOptionViewModel(
			IChartJsonContext chartJsonContext,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
			: base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowPriceAlerts)
		{
		}

		public string Name => MobileStrings.PriceAlerts;

		protected override void SetValue(bool latestValue)
		{
			ChartJsonContext.ChartOptions.ShowPriceAlerts = latestValue;
		}
	}
}
