/*
 * Supplies a VWAP quote for one market depth side that follows both the symbol context and the
 * size context. It holds an inner value source that the fallback factory builds for the current
 * symbol and size. When either context changes, it replaces that inner source, invalidates itself,
 * and raises before and after events around the swap. Invalidation of the inner source is
 * forwarded as invalidation of this one, and CalculateValue reads the inner source's value.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.Vwap;
using Mobile.Domain.ValueSources;
using System;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers
{
    public class VwapQuoteValueSourceContextAwareWrapper : ValueSourcePerDependency<Quote?>, IVwapQuoteValueSourceContextAwareWrapper
    {
        private readonly MarketDepthQuoteType _marketDepthQuoteType;
        private readonly ISizeContext _sizeContext;
        private readonly ISymbolContext _symbolContext;
        private readonly IVwapWithSpotQuoteFallbackValueSourceFactory _vwapWithSpotQuoteFallbackValueSourceFactory;
        private bool _isDisposed;

        private IValueSourcePerDependency<Quote?> _vwapQuotesValueSource;

        public VwapQuoteValueSourceContextAwareWrapper(IVwapWithSpotQuoteFallbackValueSourceFactory vwapWithSpotQuoteFallbackValueSourceFactory, ISymbolContext symbolContext, ISizeContext sizeContext, MarketDepthQuoteType marketDepthQuoteType) : base(ThreadKind.Ui)
        {
            _vwapWithSpotQuoteFallbackValueSourceFactory = vwapWithSpotQuoteFallbackValueSourceFactory;
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _marketDepthQuoteType = marketDepthQuoteType;

            _sizeContext.ValueChanged += OnContextValueChanged;
            _symbolContext.ValueChanged += OnContextValueChanged;

            // The first inner source is built here, so CalculateValue always has an inner source
            // to read from construction onward.
            UpdateInnerValueSource();
        }

        #region ValueSourcePerDependency overrides

        protected override Quote? CalculateValue()
        {
            return _vwapQuotesValueSource.Value;
        }
        #endregion
        #region IVwapQuoteValueSourceContextAwareWrapper Members
        public event Action BeforeRecreateInnerValueSource;

        public event Action AfterRecreateInnerValueSource;
        #endregion

        #region IValueSource<Quote?> Members
        public override void Dispose()
        {
            _sizeContext.ValueChanged -= OnContextValueChanged;
            _symbolContext.ValueChanged -= OnContextValueChanged;
            // The handler is detached before the inner source is disposed, so any later
            // invalidation from that source no longer reaches this instance.
            _vwapQuotesValueSource.Invalidated -= OnInnerValueSourceInvalidated;

            _vwapQuotesValueSource.Dispose();
            base.Dispose();

            // The flag is set last. It only stops context changes that arrive afterwards from
            // rebuilding the inner source.
            _isDisposed = true;
        }
        #endregion

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnContextValueChanged()
        {
            if (_isDisposed)
            {
                return;
            }
            // Listeners get BeforeRecreateInnerValueSource while the old inner source is still in
            // place. They get AfterRecreateInnerValueSource once the new source is attached and
            // this source has been invalidated.
            BeforeRecreateInnerValueSource.Raise();

            UpdateInnerValueSource();
            Invalidate();

            AfterRecreateInnerValueSource.Raise();
        }

        private void UpdateInnerValueSource()
        {
            // The field is null only on the call from the constructor. Later calls unhook and
            // dispose the previous source, so only one inner source is live and subscribed at a
            // time.
            if (_vwapQuotesValueSource != null)
            {
                _vwapQuotesValueSource.Invalidated -= OnInnerValueSourceInvalidated;
                _vwapQuotesValueSource.Dispose();
            }
            // The inner source is bound to the contexts' values at this moment, which is why a
            // change to either context requires this rebuild.
            _vwapQuotesValueSource = _vwapWithSpotQuoteFallbackValueSourceFactory.CreateWithLiveSubscription(_symbolContext.Value, _sizeContext.Value, _marketDepthQuoteType);
            _vwapQuotesValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }
    }
}
