/*
 * Produces a description string for whatever symbol the symbol context currently holds. The cached
 * text is invalidated when the context's quotes change, when the daily change source invalidates,
 * or when the context switches symbol. A symbol switch first rebuilds the daily change source for
 * the new symbol. CalculateValue formats the daily change in pips and percent together with the
 * quotes' high and low.
 */
using Mobile.ViewModels.Converters.Symbols;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// Builds the change, percent, high and low text for the context symbol. It is recalculated on
    /// the main thread, where quotes, the symbol and the daily change move.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolDailyChangeHighLowDescriptionContextValueSource))]
    public class SymbolDailyChangeHighLowDescriptionContextValueSource :
        ValueSourcePerDependency<string>, ISymbolDailyChangeHighLowDescriptionContextValueSource
    {
        [NotNull]
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;

        [NotNull]
        private readonly ISymbolContext _symbolContext;

        /// <summary>
        /// Rebuilt on every symbol switch. It is null only until the constructor's first
        /// RecreateDailyChangeValueSource call.
        /// </summary>
        [CanBeNull]
        private IValueSourcePerDependency<PriceDeviation?> _dailyChangeValueSource;

        public SymbolDailyChangeHighLowDescriptionContextValueSource
            ([NotNull]ISymbolContext symbolContext,
            [NotNull]IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _symbolContext.QuotesChanged += SymbolContextOnQuotesChanged;
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;

            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;

            // Done in the constructor so CalculateValue always has a daily change source to read.
            RecreateDailyChangeValueSource();
        }

        private void SymbolContextOnValueChanged()
        {
            // Recreating before Invalidate ensures the recalculation reads the daily change of the
            // new symbol, not the old one.
            RecreateDailyChangeValueSource();
            Invalidate();
        }

        private void RecreateDailyChangeValueSource()
        {
            // The handler is detached before disposal, so a late invalidation from the old
            // symbol's source can no longer invalidate this value.
            if(_dailyChangeValueSource != null)
            {
                _dailyChangeValueSource.Invalidated -= DailyChangeValueSourceOnInvalidated;
                _dailyChangeValueSource?.Dispose();
            }

            _dailyChangeValueSource = _priceDeviationValueSourceFactory.CreateDailyChange(_symbolContext.Value);
            _dailyChangeValueSource.Invalidated += DailyChangeValueSourceOnInvalidated;
        }

        private void DailyChangeValueSourceOnInvalidated() => Invalidate();

        private void SymbolContextOnQuotesChanged(QuoteType quoteType) => Invalidate();

        protected override string CalculateValue()
        {
            var descriptionTextTemplate = MobileStrings.Change_0_1_High_2_Low_3;

            // Value is null when no daily change is available, and the converters then receive
            // null for both pips and percent.
            var change = DailyChangePipsConverter.Convert(_dailyChangeValueSource.Value?.PriceDeviationInPips);
            var changePercent = DailyChangePercentConverter.Convert(_dailyChangeValueSource.Value?.PriceDeviationInPercentage);

            // Placeholder order matters: {0} is the pip change, {1} the percent change, {2} the
            // high and {3} the low.
            var result = string.Format(descriptionTextTemplate,
                change,
                changePercent,
                _symbolContext.Value.Quotes.High,
                _symbolContext.Value.Quotes.Low);

            return result;
        }

        /// <summary>
        /// Releases the daily change source and both context handlers before the base disposal.
        /// </summary>
        public override void Dispose()
        {
            _dailyChangeValueSource.Invalidated -= DailyChangeValueSourceOnInvalidated;
            _dailyChangeValueSource?.Dispose();
            _symbolContext.QuotesChanged -= SymbolContextOnQuotesChanged;
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;
            base.Dispose();
        }
    }
}
