/*
 * Supplies the entry price of a market order for the current symbol and trade side, on a
 * Main-thread value source base. The value is invalidated when quotes, the symbol or the trade
 * side change, and it is recomputed through the symbol's GetMarketOrderEntryPrice.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
  public class MarketOrderEntryPriceValueSource : ValueSourcePerDependency<decimal?>, IMarketOrderEntryPriceValueSource
  {
    private readonly ISymbolContext _symbolContext;
    private readonly IContext<TradeSide> _tradeSideContext;

    public MarketOrderEntryPriceValueSource(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext)
      : base(Core.Tools.Threading.ThreadKind.Main)
    {
      _symbolContext = symbolContext;
      _tradeSideContext = tradeSideContext;
      _symbolContext.QuotesChanged += SymbolContextOnQuotesChanged;
      _symbolContext.ValueChanged += Invalidate;
      _tradeSideContext.ValueChanged += Invalidate;
    }

    public override void Dispose()
    {
      _symbolContext.QuotesChanged -= SymbolContextOnQuotesChanged;
      _symbolContext.ValueChanged -= Invalidate;
      _tradeSideContext.ValueChanged -= Invalidate;
      base.Dispose();
    }

    private void SymbolContextOnQuotesChanged(QuoteType obj)
    {
      Invalidate();
    }

    protected override decimal? CalculateValue()
    {
      return _symbolContext.Value.GetMarketOrderEntryPrice(_tradeSideContext.Value);
    }
  }
}
