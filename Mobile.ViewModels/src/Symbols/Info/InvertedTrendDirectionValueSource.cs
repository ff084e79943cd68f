/*
 * Exposes the opposite of a symbol's bid or ask trend direction as a value source. The constructor
 * attaches Invalidate to the one direction-changed event that matches the quote type, and
 * CalculateValue reads that direction and flips it. Dispose detaches from both events, which
 * covers whichever one the constructor chose.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Trend;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.Info
{
    public class InvertedTrendDirectionValueSource : ValueSourcePerDependency<TrendDirection>
    {
        readonly QuoteType _quoteType;
        readonly ISymbol _symbolModel;

        public InvertedTrendDirectionValueSource(ISymbol symbolModel, QuoteType quoteType)
        {
            _symbolModel = symbolModel;
            _quoteType = quoteType;

            // Only Bid goes to the bid event; every other quote type, not just Ask, attaches to
            // the ask event.
            if (_quoteType == QuoteType.Bid)
                _symbolModel.BidDirectionChanged += Invalidate;
            else
                _symbolModel.AskDirectionChanged += Invalidate;
        }

        public override void Dispose()
        {
            _symbolModel.BidDirectionChanged -= Invalidate;
            _symbolModel.AskDirectionChanged -= Invalidate;
            base.Dispose();
        }

        protected override TrendDirection CalculateValue()
        {
            // Only Bid and Ask are computed; any other quote type throws when the value is read.
            switch (_quoteType)
            {
                case QuoteType.Bid:
                    return InvertTrendDirection(_symbolModel.BidDirection);
                case QuoteType.Ask:
                    return InvertTrendDirection(_symbolModel.AskDirection);                    
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Up and Down swap, Invariable stays as it is, and an undefined enum value throws with the
        /// offending value attached.
        /// </summary>
        TrendDirection InvertTrendDirection(TrendDirection trendDirection)
        {
            switch (trendDirection)
            {
                case TrendDirection.Up:
                    return TrendDirection.Down;
                case TrendDirection.Down:
                    return TrendDirection.Up;
                case TrendDirection.Invariable:
                    return TrendDirection.Invariable;
                default:
                    throw new ArgumentOutOfRangeException(nameof(trendDirection), trendDirection, null);
            }
        }
    }
}
