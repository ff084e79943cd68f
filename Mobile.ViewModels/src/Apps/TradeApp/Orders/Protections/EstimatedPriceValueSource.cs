/*
 * Computes an estimated protection price from the entry price. StaticPriceCalculationService is
 * given the pips value, the trade side, the symbol's digits info and the entry price. The result
 * is null while no entry price is available. An entry price invalidation invalidates this source,
 * so the value is recalculated on the next read.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    public partial class EstimatedPriceValueSource : ValueSource<decimal?>, IEstimatedPriceValueSource
    {
        private readonly IEntryPriceValueSource _entryPriceValueSource;
        private readonly IPipsValueProvider _pipsValueProvider;
        private readonly IContext<ISymbol> _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        private void OnEntryPriceInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// The symbol, side and pips value are read fresh on every calculation, not cached.
        /// </summary>
        protected override decimal? CalculateValue()
        {
            var entryPriceValueSource = _entryPriceValueSource.Value;

            // With no entry price there is nothing to offset from, so no estimate is produced.
            if (!entryPriceValueSource.HasValue)
            {
                return null;
            }

            var entryPriceValue = _entryPriceValueSource.Value.Value;
            var symbol = _symbolContext.Value;
            var tradeSide = _tradeSideContext.Value;

            var price = StaticPriceCalculationService.CalculatePrice(_pipsValueProvider.PipsValue,
                tradeSide,
                symbol.DigitsInfo,
                entryPriceValue);

            return price;
        }
    }
}
