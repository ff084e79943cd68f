/*
 * Publishes, on the main thread, the inverted ask or bid of one symbol as a string. The
 * constructor subscribes to the symbol's quote changes and invalidates once, so every quote change
 * marks the value stale and CalculateValue recomputes it through the format service. Dispose
 * removes that subscription before the base cleanup.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Info
{
    public sealed class InvertedRateValueSource : ValueSourcePerDependency<string>
    {
        private readonly IInvertedRateFormatService _invertedRateFormatService;
        private readonly QuoteType _quoteType;
        private readonly ISymbol _symbolModel;

        public InvertedRateValueSource(ISymbol symbolModel, QuoteType quoteType, IInvertedRateFormatService invertedRateFormatService) : base(ThreadKind.Main)
        {
            _symbolModel = symbolModel;
            _quoteType = quoteType;
            _invertedRateFormatService = invertedRateFormatService;
            symbolModel.QuotesChanged += OnSymbolModelQuotesChanged;
            Invalidate();
        }

        protected override string CalculateValue()
        {
            decimal value;

            switch (_quoteType)
            {
                case QuoteType.Ask:
                    var ask = _symbolModel.Ask;
                    // A missing quote counts as zero. Zero is shown as "-" and is not passed to
                    // the service, which divides one by the value.
                    value = ask != null ? ask.Value.Value : 0m;
                    return value != 0m ? _invertedRateFormatService.FormatInvertedPrice(_symbolModel, value) : "-";
                case QuoteType.Bid:
                    var bid = _symbolModel.Bid;
                    value = bid != null ? bid.Value.Value : 0m;
                    return value != 0m ? _invertedRateFormatService.FormatInvertedPrice(_symbolModel, value) : "-";
                default:
                    // Only Ask and Bid are handled; any other quote type throws here, on the first
                    // calculation.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The changed quote type is ignored, so a bid change also invalidates an ask source.
        /// </summary>
        private void OnSymbolModelQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        public override void Dispose()
        {
            _symbolModel.QuotesChanged -= OnSymbolModelQuotesChanged;
            base.Dispose();
        }
    }
}
