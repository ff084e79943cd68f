/*
 * Computes the spread in pips between the VWAP ask and the VWAP bid for the symbol and size held
 * in the given contexts. It creates one context-aware wrapper per side and turns invalidation of
 * either wrapper into invalidation of itself. Dispose unhooks and disposes both wrappers before
 * disposing the base.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources
{
    public class SpreadFromVwapQuoteValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly IVwapQuoteValueSourceContextAwareWrapper _askValueSource;
        private readonly IVwapQuoteValueSourceContextAwareWrapper _bidValueSource;
        public SpreadFromVwapQuoteValueSource(ISymbolContext symbolContext, ISizeContext sizeContext, IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory)
            : base(ThreadKind.Ui)
        {
            _askValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Ask, symbolContext, sizeContext);
            _askValueSource.Invalidated += OnInnerValueSourceInvalidated;

            _bidValueSource = vwapQuoteValueSourceFactory.Create(MarketDepthQuoteType.Bid, symbolContext, sizeContext);
            _bidValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var ask = _askValueSource.Value;
            var bid = _bidValueSource.Value;

            // If either side has no quote, the spread is null rather than zero.
            if (!ask.HasValue || !bid.HasValue)
            {
                return null;
            }

            // For example, ask 1.2505 and bid 1.2500 give 0.0005 before ToPips converts it.
            return (ask.Value - bid.Value).ToPips();
        }
        public override void Dispose()
        {
            _askValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _bidValueSource.Invalidated -= OnInnerValueSourceInvalidated;

            _askValueSource.Dispose();
            _bidValueSource.Dispose();

            base.Dispose();
        }
    }
}
