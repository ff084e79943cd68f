/*
 * Adapts the embedded chart for a trade workspace by fixing a few choices and inheriting
 * everything else. The constructor takes its collaborators from the container and passes them to
 * the base constructor in the base's own order, with the scale-to-fit and pending-order modes
 * inserted as constants after the symbol context. The factories for period selection, favorite
 * chart frames and the full-screen phone chart are handed to the base unchanged. Beyond that, the
 * class adds only two property overrides and holds no fields of its own. Because the container
 * creates a new instance on each call, any state added here would belong to one card and would not
 * be shared.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Context;
using Core.Container;
using Core.Container.Attributes;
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

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    /// <summary>
    /// A new chart instance per call; the card owns it and disposes it.
    /// </summary>
    [Export(InstanceKind.NewInstanceOnEachCall, typeof(IWorkspaceChartViewModel))]
    public sealed class WorkspaceChartViewModel : EmbeddedChartViewModel, IWorkspaceChartViewModel
    {
        /// <summary>
        /// The embedded chart always passes null as the third base argument, fits the price graph
        /// and shows pending orders.
        /// </summary>
        public WorkspaceChartViewModel(
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext,
            IChartViewModelFactory chartViewModelFactory,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IShowFavoriteChartFramesDialogCommand> showFavoriteChartFramePeriodDialogCommandFactory,
            IFactory<IChartFramePeriodContext, IChartFramePeriodViewModel> timeFrameViewModelFactory,
            ITaskSchedulersProvider taskSchedulersProvider,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IBuildConfiguration buildConfiguration,
            IThreadSafeChartContextFactory threadSafeChartContextFactory,
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
            IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior> threadSafeChartContextPersistenceBehaviorFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> periodSelectorTabbedViewModelFactory,
            IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> phoneFullScreenChartViewModelFactory)
            : base(chartJsonContext,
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
        /// A workspace chart always allows trading on its symbol and always offers the positions
        /// and orders options.
        /// </summary>
        protected override bool IsSymbolTradeAvailable => true;

        /// <summary>
        /// Both values are constant overrides, unlike the scale and pending-order modes, which are
        /// constructor arguments. Every workspace chart therefore behaves the same way, and a
        /// change here affects all of them. Making the value vary per card would need a different
        /// override or a new constructor parameter.
        /// </summary>
        protected override bool ShowPositionsAndOrdersOptions => true;
    }

}
