/*
 * Connects the margin description source to every input that can change its text. Trade side,
 * deposit digits and deposit name changes only invalidate the cached text, while a symbol change
 * goes through the handler that replaces the inner expected-margin source, whose own invalidations
 * are forwarded in turn. Only one inner source is subscribed at a time: the old one is unhooked
 * and disposed before the field is cleared. Dispose reverses every subscription, including the
 * culture listener, before the base cleanup.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.ValueSources.Profit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin
{
    /// <summary>
    /// Construction, subscriptions and disposal. The margin source is rebuilt when the symbol
    /// changes; the text follows the trade side, the deposit asset and the culture.
    /// </summary>
    public partial class TradeSideAwareExpectedMarginDescriptionValueSource
    {
        public TradeSideAwareExpectedMarginDescriptionValueSource(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IStopLossContext stopLossContext,
            IExpectedMarginInDepositAssetValueSourceFactory expectedMarginInDepositAssetValueSourceFactory,
            IMoneyFormatter moneyFormatter,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            ICurrentCultureService currentCultureService)
        {
            _tradeSideContext = tradeSideContext;
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _stopLossContext = stopLossContext;
            _expectedMarginInDepositAssetValueSourceFactory = expectedMarginInDepositAssetValueSourceFactory;
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _currentCultureService = currentCultureService;

            _tradeSideContext.ValueChanged += Invalidate;
            _symbolContext.ValueChanged += RecreateExpectedMarginInDepositAssetValueSource;
            _depositAssetDigitsEagerValueSource.Invalidated += Invalidate;
            _depositAssetNameEagerValueSource.Invalidated += Invalidate;
            // This instance is registered as a listener object rather than as a delegate, so
            // RemoveListener in Dispose must pass the same instance.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this);

            // Called once directly, the same handler a symbol change runs, so the starting symbol
            // is handled without waiting for a change event.
            RecreateExpectedMarginInDepositAssetValueSource();
        }

        /// <summary>
        /// Every inner source hooked here must later pass through the unsubscribe below, or a
        /// replaced source would keep invalidating this object.
        /// </summary>
        private void SubscribeToValueSource()
        {
            _expectedMarginValueSource.Invalidated += Invalidate;
        }

        private void UnsubscribeAndDisposeExpectedMarginValueSourceIfNeeded()
        {
            // Returns early when no inner source exists, so it can run before the first one is
            // created or twice in a row.
            if (_expectedMarginValueSource == null)
                return;

            // Unhook before Dispose so the disposed source cannot call Invalidate, then clear the
            // field so the early return above applies next time.
            _expectedMarginValueSource.Invalidated -= Invalidate;
            _expectedMarginValueSource.Dispose();
            _expectedMarginValueSource = null;
        }

        public override void Dispose()
        {
            _tradeSideContext.ValueChanged -= Invalidate;
            _symbolContext.ValueChanged -= RecreateExpectedMarginInDepositAssetValueSource;
            _depositAssetDigitsEagerValueSource.Invalidated -= Invalidate;
            _depositAssetNameEagerValueSource.Invalidated -= Invalidate;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            // The inner source is released after all event sources are unhooked, so no symbol
            // change can create a new one during disposal.
            UnsubscribeAndDisposeExpectedMarginValueSourceIfNeeded();
            base.Dispose();
        }
    }
}
