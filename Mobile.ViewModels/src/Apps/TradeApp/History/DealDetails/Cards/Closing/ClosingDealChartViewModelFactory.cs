/*
 * Creates closing-deal chart view models. The container-exported factory receives the shared
 * services once through its constructor, and each Create call combines them with a deal and its
 * closing offsets to build a new ClosingDealChartViewModel. The new view model does its own
 * loading later, so creating it through this factory performs no fetching.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Deals;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;

#nullable enable
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    [Export(InstanceKind.PerResolve, new[] { typeof(IClosingDealChartViewModelFactory) })]
    public class ClosingDealChartViewModelFactory : IClosingDealChartViewModelFactory
    {
        private readonly IClosingDealChartPointsCalculator _closingDealChartPointsCalculator;

        private readonly IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService _closingDealMainThreadDataManagerToUIThreadDataManagerSyncService;

        private readonly IDataManagerChartSourceCommandFactory _dataManagerChartSourceCommandFactory;

        private readonly IGetHistoricalTrendBarsFromServerService _getHistoricalTrendBarsFromServerService;

        // Only passed through; each chart view model calls it to create its own main-thread data
        // manager.
        private readonly IMainThreadDataManagerFactory _mainThreadDataManagerFactory;

        private readonly ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator _timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator;

        private readonly IUserTimeOffsetService _userTimeOffsetService;

        // Only stores the injected services; none of them are called during construction.
        public ClosingDealChartViewModelFactory(IMainThreadDataManagerFactory mainThreadDataManagerFactory, IGetHistoricalTrendBarsFromServerService getHistoricalTrendBarsFromServerService, IDataManagerChartSourceCommandFactory dataManagerChartSourceCommandFactory, ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator, IUserTimeOffsetService userTimeOffsetService, IClosingDealChartPointsCalculator closingDealChartPointsCalculator, IClosingDealMainThreadDataManagerToUIThreadDataManagerSyncService closingDealMainThreadDataManagerToUIThreadDataManagerSyncService)
        {
            _mainThreadDataManagerFactory = mainThreadDataManagerFactory;
            _getHistoricalTrendBarsFromServerService = getHistoricalTrendBarsFromServerService;
            _dataManagerChartSourceCommandFactory = dataManagerChartSourceCommandFactory;
            _timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator = timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator;
            _userTimeOffsetService = userTimeOffsetService;
            _closingDealChartPointsCalculator = closingDealChartPointsCalculator;
            _closingDealMainThreadDataManagerToUIThreadDataManagerSyncService = closingDealMainThreadDataManagerToUIThreadDataManagerSyncService;
        }

        // Returns a new, not yet loaded view model on every call; the caller has to await its
        // InitializeAsync and later dispose it. The deal and offsets are passed straight through,
        // so the chart reads the same offset array the caller holds.
        public IClosingDealChartViewModel Create(IDeal deal, IClosingDealOffset[] closingDealOffsets)
        {
            return new ClosingDealChartViewModel(deal, closingDealOffsets, _mainThreadDataManagerFactory, _getHistoricalTrendBarsFromServerService, _dataManagerChartSourceCommandFactory, _timeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator, _userTimeOffsetService, _closingDealChartPointsCalculator, _closingDealMainThreadDataManagerToUIThreadDataManagerSyncService);
        }
    }
}
