/*
 * Configures the shared embedded chart view model as the overview card. It supplies the
 * repository's local chart context, fixes price-graph scaling and visible pending orders, and
 * turns on both trading and the positions and orders options. All other behavior lives in the base
 * class; the card adds no fields and holds nothing of its own to dispose.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Context;
using Core.Container;
using Core.Tools.Tasks;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings;
using IChartSettingsPersistenceService = Mobile.Domain.Chart.Settings.IChartSettingsPersistenceService;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Chart card of the symbol overview: the user's local chart shown for the overview's symbol,
    /// fitted to the price graph with the pending orders visible.
    /// </summary>
    public sealed class SymbolOverviewChartCardViewModel : EmbeddedChartViewModel, ISymbolOverviewChartCardViewModel
    {
        /// <summary>
        /// Every injected service goes to the base unchanged and in the same order. Only the chart
        /// context, the third base argument (passed as null), the scale mode and the pending orders
        /// mode are chosen here, so changing one of them alters every symbol overview chart card.
        /// </summary>
        public SymbolOverviewChartCardViewModel(
            ISymbolContext symbolContext,
            IChartRepository chartRepository,
            IChartViewModelFactory chartViewModelFactory,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IShowFavoriteChartFramesDialogCommand> showFavoriteChartFramePeriodDialogCommandFactory,
            IFactory<IChartFramePeriodContext, IChartFramePeriodViewModel> timeFrameViewModelFactory,
            ITaskSchedulersProvider taskSchedulersProvider,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IThreadSafeChartContextFactory threadSafeChartContextFactory,
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior> threadSafeChartContextPersistenceBehaviorFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> periodSelectorTabbedViewModelFactory,
            IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> phoneFullScreenChartViewModelFactory)
            : base(chartRepository.LocalChartContext,
                symbolContext,
                null,
                ScaleToFitMode.FitPriceGraph,
                PendingOrdersVisibilityMode.Visible,
                chartViewModelFactory,
                showFavoriteChartFramePeriodDialogCommandFactory,
                timeFrameViewModelFactory,
                taskSchedulersProvider,
                navigationCommandFactory,
                navigationService,
                threadSafeChartContextFactory,
                chartSettingsPersistenceService,
                favoriteChartFramePeriodPersistenceService,
                threadSafeChartContextPersistenceBehaviorFactory,
                mobileRelayCommandFactory,
                periodSelectorTabbedViewModelFactory,
                phoneFullScreenChartViewModelFactory)
        {
        }

        /// <summary>
        /// Fixed to true rather than derived from the symbol, so the override answers the same for
        /// any symbol shown in this card.
        /// </summary>
        protected override bool IsSymbolTradeAvailable => true;

        /// <summary>
        /// Also constant true: the card offers the positions and orders options whatever the symbol
        /// or chart state.
        /// </summary>
        protected override bool ShowPositionsAndOrdersOptions => true;
    }
}
