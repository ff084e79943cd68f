/*
 * Shared factory that keeps the formatting, deposit-asset and culture services and creates a new
 * trade-side-aware margin description source for each order. The per-order contexts are combined
 * with these shared services.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.ValueSources.Profit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    [Export(
        InstanceKind.SharedInCompositionContainer,
        typeof(ITradeSideAwareExpectedMarginDescriptionValueSourceFactory))]
    public sealed class TradeSideAwareExpectedMarginDescriptionValueSourceFactory :
        ITradeSideAwareExpectedMarginDescriptionValueSourceFactory
    {
        /// <summary>
        /// Each source created here gets the same instances of these services.
        /// </summary>
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;

        private readonly IExpectedMarginInDepositAssetValueSourceFactory _expectedMarginInDepositAssetValueSourceFactory;
        private readonly IMoneyFormatter _moneyFormatter;

        /// <summary>
        /// Only stores the services; no value source is built until Create is called.
        /// </summary>
        public TradeSideAwareExpectedMarginDescriptionValueSourceFactory(
            IExpectedMarginInDepositAssetValueSourceFactory expectedMarginInDepositAssetValueSourceFactory,
            IMoneyFormatter moneyFormatter,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            ICurrentCultureService currentCultureService)
        {
            _expectedMarginInDepositAssetValueSourceFactory = expectedMarginInDepositAssetValueSourceFactory;
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// Each call returns a new source tied to the given contexts, so sources for different
        /// orders are independent.
        /// </summary>
        public ITradeSideAwareExpectedMarginDescriptionValueSource Create(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IStopLossContext stopLossContext)
        {
            // The trade side context is passed first, ahead of the symbol, size and stop-loss
            // contexts, to match the constructor's parameter order.
            return new TradeSideAwareExpectedMarginDescriptionValueSource(
                tradeSideContext,
                symbolContext,
                sizeContext,
                stopLossContext,
                _expectedMarginInDepositAssetValueSourceFactory,
                _moneyFormatter,
                _depositAssetDigitsEagerValueSource,
                _depositAssetNameEagerValueSource, _currentCultureService);
        }
    }
}
