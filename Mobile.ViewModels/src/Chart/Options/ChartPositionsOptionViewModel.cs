/*
 * Chart setting toggle for showing positions. The base reads ChartOptions.ShowPositions from the
 * chart JSON context through the lambda, and SetValue writes the user's choice back to that same
 * property on the context.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, "Chart", typeof (IChartPositionsOptionViewModel))]
	public class ChartPositionsOptionViewModel : ChartJsonBooleanOptionViewModelBase,
		IChartPositionsOptionViewModel
	{
		public ChartPositionsOptionViewModel(
			IChartJsonContext chartJsonContext,
			IMobileRelayCommandFactory mobileRelayCommandFactory
		)
			: base(chartJsonContext, mobileRelayCommandFactory, () => chartJsonContext.ChartOptions.ShowPositions)
		{
		}

		public string Name => MobileStrings.Positions;

		protected override void SetValue(bool latestValue)
		{
			ChartJsonContext.ChartOptions.ShowPositions = latestValue;
		}
	}
}
