/*
 * Chart setting toggle for tick volume. The base reads ChartOptions.ShowVolume from the chart JSON
 * context through the lambda, and SetValue writes the user's choice back to that same property on
 * the context.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartTickVolumeOptionViewModel))]
	public class ChartTickVolumeOptionViewModel : ChartJsonBooleanOptionViewModelBase,
		IChartTickVolumeOptionViewModel
	{
		public ChartTickVolumeOptionViewModel(
			IChartJsonContext chartJsonContext,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
			: base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowVolume)
		{
		}

		public string Name => MobileStrings.Chart_TickVolume;

		protected override void SetValue(bool latestValue)
		{
			ChartJsonContext.ChartOptions.ShowVolume = latestValue;
		}
	}
}
