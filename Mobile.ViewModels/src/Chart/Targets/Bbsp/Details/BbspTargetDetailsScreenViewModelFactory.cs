/*
 * Builds BBSP target details screens from a symbol context and a target context, composing child
 * view models from the injected factories. The neutral screen needs only a title, common details,
 * neutral prices and a header. The long/short screen also creates one trading data provider and
 * shares it. The trade view model uses that provider, and the profit value source takes both the
 * provider and the trade view model's main-thread size context. The screen receives the same
 * provider, the profit source and a thread-safe view model that wraps that source. Because of
 * this, the trade view model has to be built before the profit source. Every call creates new
 * child view models.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Shared.Neutral;
using Mobile.ViewModels.Chart.Targets.Bbsp.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Details;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details
{
    public class BbspTargetDetailsScreenViewModelFactory : IBbspTargetDetailsScreenViewModelFactory
    {
        private readonly IFactory<ITargetContext<IBbspTarget>, IBbspTargetCommonDetailsViewModel> _commonDetailsViewModelFactory;
        private readonly IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspTargetHeaderViewModel> _headerViewModelFactory;
        private readonly IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetPricesViewModel> _neutralPricesViewModelFactory;
        private readonly IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspLongShortTargetPricesViewModel> _longShortPricesViewModelFactory;
        private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;
        private readonly IBbspTargetTradingDataProviderFactory _tradingDataProviderFactory;
        private readonly IBbspTargetFormattedProfitValueSourceFactory _profitValueSourceFactory;
        private readonly IThreadSafeValueSourceViewModelFactory _threadSafeValueSourceViewModelFactory;

        public BbspTargetDetailsScreenViewModelFactory(
            IFactory<ITargetContext<IBbspTarget>, IBbspTargetCommonDetailsViewModel> commonDetailsViewModelFactory,
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspTargetHeaderViewModel> headerViewModelFactory,
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspNeutralTargetPricesViewModel> neutralPricesViewModelFactory,
            IFactory<ISymbolContext, ITargetContext<IBbspTarget>, IBbspLongShortTargetPricesViewModel> longShortPricesViewModelFactory,
            ITargetTradeViewModelFactory targetTradeViewModelFactory,
            IBbspTargetTradingDataProviderFactory tradingDataProviderFactory,
            IBbspTargetFormattedProfitValueSourceFactory profitValueSourceFactory,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory)
        {
            _commonDetailsViewModelFactory = commonDetailsViewModelFactory;
            _headerViewModelFactory = headerViewModelFactory;
            _neutralPricesViewModelFactory = neutralPricesViewModelFactory;
            _longShortPricesViewModelFactory = longShortPricesViewModelFactory;
            _targetTradeViewModelFactory = targetTradeViewModelFactory;
            _tradingDataProviderFactory = tradingDataProviderFactory;
            _profitValueSourceFactory = profitValueSourceFactory;
            _threadSafeValueSourceViewModelFactory = threadSafeValueSourceViewModelFactory;
        }

        /// <summary>
        /// Common details need only the target context; prices and header also take the symbol
        /// context.
        /// </summary>
        public IBbspNeutralTargetDetailsScreenViewModel CreateNeutral(ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext)
        {
            return new BbspNeutralTargetDetailsScreenViewModel(GetTitle(targetContext),
                _commonDetailsViewModelFactory.Create(targetContext),
                _neutralPricesViewModelFactory.Create(symbolContext, targetContext),
                _headerViewModelFactory.Create(symbolContext, targetContext));
        }

        public IBbspLongShortTargetDetailsScreenViewModel CreateLongShort(ISymbolContext symbolContext,
            ITargetContext<IBbspTarget> targetContext)
        {
            // One provider is created per screen and passed to the trade view model, the profit
            // source and the screen, so all of them read the same trading data.
            var tradingDataProvider = _tradingDataProviderFactory.Create(targetContext);
            // Trades from this screen use TapTradeMode.WithConfirmation; the null and the two
            // fixed strings are passed unchanged.
            var tradeViewModel = _targetTradeViewModelFactory.Create(symbolContext, tradingDataProvider, null,
                TapTradeMode.WithConfirmation, "targetDetails", "BBSP");
            // The profit source reads the size chosen in the trade view model through its
            // main-thread size context, so it depends on the trade view model created above.
            var profitValueSource = _profitValueSourceFactory.Create(symbolContext, targetContext,
                tradeViewModel.MainThreadSizeContext, tradingDataProvider);
            return new BbspLongShortTargetDetailsScreenViewModel(GetTitle(targetContext),
                _commonDetailsViewModelFactory.Create(targetContext),
                _longShortPricesViewModelFactory.Create(symbolContext, targetContext),
                _headerViewModelFactory.Create(symbolContext, targetContext),
                tradeViewModel,
                tradingDataProvider,
                profitValueSource,
                _threadSafeValueSourceViewModelFactory.Create(profitValueSource));
        }

        /// <summary>
        /// Joins the literal "Target" and the symbol alias with the
        /// MobileStrings.TwoStringsDividedByDash pattern; a null target gives a null alias, which
        /// string.Format renders as empty text.
        /// </summary>
        private static string GetTitle(ITargetContext<IBbspTarget> targetContext)
        {
            return string.Format(MobileStrings.TwoStringsDividedByDash, "Target", targetContext.Target?.SymbolAlias);
        }
    }
}
