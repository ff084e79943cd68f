/*
 * Builds the place order button text from the localized side, the formatted size and, when the
 * subclass supplies one, a price formatted with the symbol's digits. The base listens to the
 * symbol, size and side contexts. Subclasses add their own price triggers and supply the price
 * through GetPrice. Dispose removes the base subscriptions, and an override calls it after
 * removing its own.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    /// <summary>
    /// "Buy 10K EURUSD at 1.23456": side, size and entry price of the ticket; without a price only
    /// side and size. Recalculated whenever the symbol, size, side or price changes.
    /// </summary>
    public abstract class PlaceOrderButtonDescriptionValueSourceBase : AbstractValueSource<string>, IDisposable
    {
        private readonly ISizeContext _sizeContext;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly IContext<TradeSide> _tradeSideContext;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;

        protected PlaceOrderButtonDescriptionValueSourceBase(ISymbolContext symbolContext, ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext, ISizeFormatter sizeFormatter,
            ITradeSideLocalizationService tradeSideLocalizationService) : base(ThreadKind.Main)
        {
            SymbolContext = symbolContext;
            _sizeContext = sizeContext;
            _tradeSideContext = tradeSideContext;
            _sizeFormatter = sizeFormatter;
            _tradeSideLocalizationService = tradeSideLocalizationService;
            // Each of the three inputs to the text calls Invalidate when it changes, so readers
            // know to read Value again.
            SymbolContext.ValueChanged += Invalidate;
            _sizeContext.ValueChanged += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// Exposed so subclasses can subscribe to its events and read the symbol; it is set once,
        /// in the constructor.
        /// </summary>
        protected ISymbolContext SymbolContext { get; }

        protected TradeSide TradeSide => _tradeSideContext.Value;

        public override string Value
        {
            get
            {
                // Value is composed on every read rather than stored; without a symbol it is the
                // empty string, and GetPrice is not called.
                var symbol = SymbolContext.Value;
                if (symbol == null)
                    return string.Empty;

                // Size formatting takes the symbol, which is why the symbol null check comes
                // first.
                var sideAndSize = _tradeSideLocalizationService.ToLocalizedString(TradeSide) + " " +
                                  _sizeFormatter.Format(_sizeContext.Value, symbol);
                var price = GetPrice();
                // The price digits follow the symbol's DigitsInfo; a null price returns
                // sideAndSize alone.
                return price.HasValue
                    ? string.Format(MobileStrings._0__At__1, sideAndSize, symbol.DigitsInfo.FormatPrice(price.Value))
                    : sideAndSize;
            }
        }

        /// <summary>
        /// Returns null when no price is available; it is called only after the symbol is known to
        /// be non-null.
        /// </summary>
        protected abstract decimal? GetPrice();

        /// <summary>
        /// Virtual so that subclasses can remove their own subscriptions first and then call this.
        /// </summary>
        public virtual void Dispose()
        {
            SymbolContext.ValueChanged -= Invalidate;
            _sizeContext.ValueChanged -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
        }
    }
}
