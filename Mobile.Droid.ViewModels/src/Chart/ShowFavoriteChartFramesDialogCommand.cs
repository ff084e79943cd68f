/*
 * Navigation command that opens the chart period picker. When the user has saved favorite periods,
 * it pushes the favorites dialog built from the period and chart JSON contexts; otherwise it
 * pushes the full tabbed period selector built from the period context alone. The favorites list
 * is read at each execution, so adding or removing favorites changes which screen opens next time.
 */
using System.Linq;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Core.Container;

namespace Mobile.Droid.ViewModels.Chart
{
	public sealed class ShowFavoriteChartFramesDialogCommand : NavigationCommandBase, IShowFavoriteChartFramesDialogCommand
	{
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
        private readonly IFactory<IChartFramePeriodContext, IPeriodSelectorTabbedViewModel> _periodSelectorTabbedViewModelFactory;
        /// <summary>
        /// Only this factory receives the chart JSON context; the tabbed selector factory below is
        /// given just the period context.
        /// </summary>
        private readonly IFactory<IChartFramePeriodContext, IChartJsonContext,  IShowFavoriteChartFramePeriodsDialogFragmentViewModel> _showFavoriteChartFramePeriodsDialogFragmentViewModelFactory;

        public ShowFavoriteChartFramesDialogCommand(IChartFramePeriodContext chartFramePeriodContext,
                                                    IChartJsonContext chartJsonContext,
                                                    IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource,
                                                    IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
                                                    INavigationService navigationService, 
                                                    IFactory<IChartFramePeriodContext, IChartJsonContext, IShowFavoriteChartFramePeriodsDialogFragmentViewModel> showFavoriteChartFramePeriodsDialogFragmentViewModelFactory, IFactory<IChartFramePeriodContext, IPeriodSelectorTabbedViewModel> periodSelectorTabbedViewModelFactory) 
            : base(uiBackStackMainThreadEventSource, 
                   navigationService, 
                   true,
				   false)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
            _showFavoriteChartFramePeriodsDialogFragmentViewModelFactory = showFavoriteChartFramePeriodsDialogFragmentViewModelFactory;
            _periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;
        }

        /// <summary>
        /// Example: with no stored favorites Any() is false, so the user goes straight to the
        /// tabbed selector instead of an empty favorites dialog.
        /// </summary>
        protected override void ExecuteNavigation()
        {
            var favoriteChartFramePeriods = _favoriteChartFramePeriodPersistenceService.Items;

            if (favoriteChartFramePeriods.Any())
            {
                NavigationService.Push(
                    _showFavoriteChartFramePeriodsDialogFragmentViewModelFactory.Create(_chartFramePeriodContext, _chartJsonContext));
            }
            else
            {
				var navigatableViewModel = _periodSelectorTabbedViewModelFactory.Create(_chartFramePeriodContext);
				// The selector starts initialization with default tab parameters and is pushed
				// without waiting for that to finish.
				navigatableViewModel.InitializeAsync(new TabbedViewModelInitParameters<PeriodSelectorTabKind>());
				NavigationService.Push(navigatableViewModel);
            }
        }
    }
}
