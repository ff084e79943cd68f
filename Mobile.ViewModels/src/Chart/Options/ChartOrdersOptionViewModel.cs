/*
 * Chart setting toggle for showing orders. The base reads ChartOptions.ShowOrders from the chart
 * JSON context through the lambda, and SetValue writes the user's choice back to that same
 * property on the context.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartOrdersOptionViewModel))]
	public class ChartOrdersOptionViewModel : ChartJsonBooleanOptionViewModelBase,
		IChartOrdersOptionViewModel
	{
		public ChartOrdersOptionViewModel(
			IChartJsonContext chartJsonContext,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
			: base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowOrders)
		{
		}

		public string Name => MobileStrings.Orders;

		protected override void SetValue(bool latestValue)
		{
			ChartJsonContext.ChartOptions.ShowOrders = latestValue;
		}
	}
}
