/*
 * Dialog contract that wraps a chart tutorial view model and adds the title, analytics id,
 * navigation and dialog roles.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Droid.ViewModels.Chart
{
	public interface IChartTutorialDialogFragmentViewModel : ITitleProvider, IAnalyticIdProvider, INavigatableViewModel, IDialogViewModel
	{
		IChartTutorialViewModel ChartTutorialViewModel { get; }
	}
}
