/*
 * Creates ChartMainToolsPanelViewModel instances from two kinds of input. App-wide services are
 * injected once into this singleton, and per-chart contexts are passed by the caller to Create.
 * Each call returns a new view model, so two charts never share panel state through this factory.
 * The view model's constructor takes both groups, and this class only forwards them.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Analytic;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel {
    /// <summary>
    /// As a container singleton this object is shared across charts. Its fields hold only services
    /// and factories, while everything specific to one chart enters through Create's parameters.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChartMainToolsPanelViewModelFactory))]
    public class ChartMainToolsPanelViewModelFactory : IChartMainToolsPanelViewModelFactory {
        private readonly IAnalyticService _analyticService;

        private readonly IChartDrawingsSetUpSwitcherDialogService _chartDrawingsSetUpSwitcherDialogService;

        private readonly IFactory<IChartJsonContext, IChartOptionsPageViewModel>
            _chartOptionsPageViewModelFactory;

        private readonly IDrawingCollectionViewModelFactory _drawingCollectionViewModelFactory;

        private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
        private readonly IIndicatorCollectionViewModelFactory _indicatorCollectionViewModelFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;

        private readonly
            IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel>
            _periodSelectorTabbedViewModelFactory;

        /// <summary>
        /// The factory is kept rather than a token, so each view model creates its own token.
        /// Disposing one panel cancels only that panel's tutorial checks.
        /// </summary>
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IShowChartTutorialService _showChartTutorialService;

        public ChartMainToolsPanelViewModelFactory(
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IShowChartTutorialService showChartTutorialService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IAnalyticService analyticService,
            IChartDrawingsSetUpSwitcherDialogService chartDrawingsSetUpSwitcherDialogService,
            IIndicatorCollectionViewModelFactory indicatorCollectionViewModelFactory,
            IDrawingCollectionViewModelFactory drawingCollectionViewModelFactory,
            IFactory<IChartFramePeriodContext, IChartJsonContext,
                IPeriodSelectorTabbedViewModel>
                periodSelectorTabbedViewModelFactory,
            IFactory<IChartJsonContext, IChartOptionsPageViewModel> chartOptionsPageViewModelFactory) {
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
            _favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
            _showChartTutorialService = showChartTutorialService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _analyticService = analyticService;
            _chartDrawingsSetUpSwitcherDialogService = chartDrawingsSetUpSwitcherDialogService;
            _indicatorCollectionViewModelFactory = indicatorCollectionViewModelFactory;
            _drawingCollectionViewModelFactory = drawingCollectionViewModelFactory;
            _periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;
            _chartOptionsPageViewModelFactory = chartOptionsPageViewModelFactory;
        }

        /// <summary>
        /// The six parameters are the per-chart contexts, and they come first in the constructor
        /// call, followed by the stored services. The arguments are positional, so adding a
        /// constructor parameter means changing this call in the same order. No argument is checked
        /// for null here.
        /// </summary>
        public IChartMainToolsPanelViewModel Create(
            IThreadSafeChartContext threadSafeChartContext,
            IMainThreadIndicatorService mainThreadIndicatorService,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext) {
            return new ChartMainToolsPanelViewModel(
                threadSafeChartContext,
                mainThreadIndicatorService,
                mainThreadDrawingRepository,
                chartFramePeriodContext,
                chartJsonContext,
                symbolContext,
                _navigationService,
                _navigationCommandFactory,
                _favoriteChartFramePeriodPersistenceService,
                _showChartTutorialService,
                _privateCancellationTokenFactory,
                _analyticService,
                _chartDrawingsSetUpSwitcherDialogService,
                _indicatorCollectionViewModelFactory,
                _drawingCollectionViewModelFactory,
                _periodSelectorTabbedViewModelFactory,
                _chartOptionsPageViewModelFactory);
        }
    }
}
