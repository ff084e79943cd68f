/*
 * Wraps a chart tutorial view model for display as a dialog. The tutorial is built through a
 * factory and given a callback that closes this dialog through the navigation service, and
 * disposing the dialog disposes the tutorial.
 */
using System;
using Core.Container;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Chart
{
    public sealed class ChartTutorialDialogFragmentViewModel : ViewModel, IChartTutorialDialogFragmentViewModel
    {
        public ChartTutorialDialogFragmentViewModel(
            IFactory<Action, IChartTutorialViewModel> chartTutorialViewModelFactory,
            INavigationService navigationService)
        {
            // The callback captures this wrapper rather than the tutorial, so the tutorial can ask
            // navigation to dispose and close the dialog that hosts it.
            ChartTutorialViewModel = chartTutorialViewModelFactory.Create(() => navigationService.TryDisposeAndClose(this));
        }

        public string AnalyticScreenId => "ChartTutorialDialog";

        public IChartTutorialViewModel ChartTutorialViewModel { get; }

        public string Title => string.Empty;

        public void Dispose() => ChartTutorialViewModel.Dispose();
    }
}
