/*
 * Chart setting toggle for period separators. The base class reads
 * ChartOptions.ShowPeriodSeparators from the chart JSON context through the lambda, and SetValue
 * writes the user's new choice back to that same property.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartPeriodSeparatorsOptionViewModel))]
	public class ChartPeriodSeparatorsOptionViewModel : ChartJsonBooleanOptionViewModelBase,
		IChartPeriodSeparatorsOptionViewModel
	{
		public ChartPeriodSeparatorsOptionViewModel(
			IChartJsonContext chartJsonContext,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
			: base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowPeriodSeparators)
		{
		}

		public string Name => MobileStrings.Chart_PeriodSeparators;

		protected override void SetValue(bool latestValue)
		{
			ChartJsonContext.ChartOptions.ShowPeriodSeparators = latestValue;
		}
	}
}
