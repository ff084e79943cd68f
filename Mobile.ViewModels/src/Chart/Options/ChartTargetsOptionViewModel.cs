/*
 * Chart setting toggle for showing targets. The base reads ChartOptions.ShowTargets from the chart
 * JSON context through the lambda, and SetValue writes the user's choice back to that same
 * property on the context.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartTargetsOptionViewModel))]
	public class ChartTargetsOptionViewModel : ChartJsonBooleanOptionViewModelBase,
		IChartTargetsOptionViewModel
	{
		public ChartTargetsOptionViewModel(
			IChartJsonContext chartJsonContext,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
			: base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowTargets)
		{
		}

		public string Name => MobileStrings.Chart_Targets;

		protected override void SetValue(bool latestValue)
		{
			ChartJsonContext.ChartOptions.ShowTargets = latestValue;
		}
	}
}
