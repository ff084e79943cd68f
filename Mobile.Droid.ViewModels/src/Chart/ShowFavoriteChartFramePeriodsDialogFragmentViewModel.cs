/*
 * Dialog listing the user's favorite chart periods. The constructor creates and initializes its
 * own close service. It then builds a sorted collection from the persisted favorites, turning each
 * period into an item view model that shares this dialog's period context, chart JSON context and
 * close service, and wraps that collection for UI thread use. Two navigation commands either just
 * close the dialog or close it and open the tabbed period selector with the same contexts. Dispose
 * releases the item collection and both commands.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Core.Binding.Core;
using Core.Container;

namespace Mobile.Droid.ViewModels.Chart
{
	public sealed class ShowFavoriteChartFramePeriodsDialogFragmentViewModel :
        ViewModel,
        IShowFavoriteChartFramePeriodsDialogFragmentViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly ICloseScreenService _closeScreenService;
        private readonly INavigationService _navigationService;
        private readonly IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> _periodSelectorTabbedViewModelFactory;
        /// <summary>
        /// Set once the dialog has been closed by the tabbed selector path, so a repeated
        /// invocation does not push a second selector.
        /// </summary>
        private bool _isClosed;

        public ShowFavoriteChartFramePeriodsDialogFragmentViewModel(
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IShowFavoriteChartFramePeriodsDialogFragmentItemViewModelFactory showFavoriteChartFramePeriodsDialogFragmentItemViewModeFactory,
            IChartFramePeriodItemComparer chartFramePeriodItemComparer,
            INavigationCommandFactory navigationCommandFactory,
            ICloseScreenServiceFactory closeScreenServiceFactory,
            INavigationService navigationService,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> periodSelectorTabbedViewModelFactory)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _navigationService = navigationService;
            _periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;

            var chartFramePeriodFavorites = favoriteChartFramePeriodPersistenceService.Items;

            // The close service must be initialized with this dialog before the items are built,
            // since every item closes the screen through it.
            _closeScreenService = closeScreenServiceFactory.Create();
            _closeScreenService.Initialize(this);

            // Item order comes from the injected comparer rather than from the order in which
            // favorites are stored.
            var viewModelCollection = viewModelCollectionFactory.CreateSorted<Mobile.Domain.ChartFrames.ChartFramePeriod, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>(
                chartFramePeriodFavorites,
                item => showFavoriteChartFramePeriodsDialogFragmentItemViewModeFactory.Create(item,
                                                                                              chartFramePeriodContext,
                                                                                              _closeScreenService,
                                                                                              _chartJsonContext),
                chartFramePeriodItemComparer);

            Items = viewModelCollection.AsUIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel>();

            NavigateToTabbedPeriodSelector = navigationCommandFactory.Create(NavigateToTabbedPeriodSelectorAndClose);
            CloseCommand = navigationCommandFactory.Create(ExecuteCloseCommand);
        }

        public IMobileCommand CloseCommand { get; }

        public UIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items { get; }

        public string AnalyticScreenId => "ShowFavoriteChartFramePeriodsDialog";
        public IMobileCommand NavigateToTabbedPeriodSelector { get; }

        public string Title => MobileStrings.SelectTimeFrameDialog_SelectPeriod;

        /// <summary>
        /// Closing through this command leaves _isClosed false, so the selector command could still
        /// run afterwards.
        /// </summary>
        private void ExecuteCloseCommand()
        {
            _closeScreenService.Close();
        }

        private void NavigateToTabbedPeriodSelectorAndClose()
        {
            // Guards against a second execution, for example a double tap, pushing another
            // selector.
            if (_isClosed)
            {
                return;
            }

            _isClosed = true;

            // The dialog is closed first. The selector then receives the same period and chart
            // JSON contexts, so a choice made there updates the same chart.
            _closeScreenService.Close();
            var navigatableViewModel = _periodSelectorTabbedViewModelFactory.Create(_chartFramePeriodContext, _chartJsonContext);
            // Initialization is started with default tab parameters and is not awaited before the
            // view model is pushed.
            navigatableViewModel.InitializeAsync(new TabbedViewModelInitParameters<PeriodSelectorTabKind>());
            _navigationService.Push(navigatableViewModel);
        }

        public void Dispose()
        {
            Items.Dispose();
            CloseCommand.Dispose();
            NavigateToTabbedPeriodSelector.Dispose();
        }
    }
}
