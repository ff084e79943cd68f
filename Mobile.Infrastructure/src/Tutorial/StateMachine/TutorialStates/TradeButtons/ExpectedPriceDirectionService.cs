/*
 * Picks a trade side for the tutorial by comparing the latest open price from a freshly loaded
 * chart of the displayed symbol with that symbol's current bid. It logs and returns null in three
 * cases: the top view is not a symbol overview with a symbol, fewer than two open values load, or
 * there is no bid.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;
using Mobile.Domain.Traders;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    [Export(typeof(IExpectedPriceDirectionService))]
    public class ExpectedPriceDirectionService : IExpectedPriceDirectionService
    {
        private readonly ITopViewModelService _topViewModelService;
        private readonly IMainThreadChartDataSourceFactory _mainThreadChartDataSourceFactory;

        public ExpectedPriceDirectionService (
            ITopViewModelService topViewModelService,
            IMainThreadChartDataSourceFactory mainThreadChartDataSourceFactory)
        {
            _topViewModelService = topViewModelService;
            _mainThreadChartDataSourceFactory = mainThreadChartDataSourceFactory;
        }

        //------------------------------------------------------------------------------------------------------------------
        public async Task<TradeSide?> Get(IPublicCancellationToken publicCancellationToken)
        {
            var symbolOverviewViewModel = _topViewModelService.NavigatableViewModel as ISymbolOverviewViewModel;
            var symbolModel = symbolOverviewViewModel?.SymbolContext?.Value;
            if (symbolModel == null)
            {
                _logger.Info("symbolModel is null");
                return null;
            }

            var symbolName = symbolModel.Name;

            // Each call creates and loads a new chart data source with the tutorial's fixed frame
            // period, and the caller's token is passed to the loading wait.
            var mainThreadChartDataSource = _mainThreadChartDataSourceFactory.Create();
            mainThreadChartDataSource.Load(
                symbolName,
                TutorialConstants.ChartFramePeriodForTutorial);

            await mainThreadChartDataSource.LoadingAsync(publicCancellationToken);

            var trendBarsSourceData = mainThreadChartDataSource.DataManager.Open;
            if (trendBarsSourceData.Count < 2)
            {
                _logger.Info("Count of trendBarsSourceData is less than 2");
                return null;
            }

            // The last value in the open series is the one compared against the bid.
            var priceToCompare = trendBarsSourceData[trendBarsSourceData.Count - 1];

            // The bid is read after loading finishes, so it is the value current at that point,
            // not when the call began.
            var bid = symbolModel.Bid?.Value;
            if (bid == null)
            {
                _logger.Info("bid is null");
                return null;
            }

            var expectedPriceDirection = priceToCompare > bid.Value.ToDouble();
            _logger.Info($"priceToCompare: {priceToCompare}, bid: {bid}, expected direction: {expectedPriceDirection}");

            // An open above the bid gives Buy, and an equal or lower open gives Sell. For example,
            // an open of 1.2050 against a bid of 1.2040 returns Buy, while 1.2040 against 1.2040
            // returns Sell.
            return priceToCompare > bid.Value.ToDouble() ? TradeSide.Buy : TradeSide.Sell;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ExpectedPriceDirectionService");
    }
}
