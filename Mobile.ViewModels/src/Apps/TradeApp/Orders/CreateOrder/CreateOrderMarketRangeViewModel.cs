/*
 * Drives the market range field of a new market order from two contexts: the trade side picks
 * which quote is the spot price, and the symbol context supplies the symbol whose quote updates
 * are watched. A side change, a symbol swap and a quote update all end in OnSpotPriceChanged,
 * which refreshes the spot price, availability and maximum, then refreshes the errors. Only one
 * symbol is hooked at a time: a swap detaches the old symbol before attaching the new one.
 */
using System;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Market range of a market order ticket. The range is measured from the spot price of the
    /// chosen side (ask for buy, bid for sell) and may not exceed that price expressed in pips;
    /// the value is re-validated whenever the side, the symbol or its quotes change.
    /// </summary>
    public class CreateOrderMarketRangeViewModel : MarketRangeViewModelBase, ICreateOrderMarketRangeViewModel
    {
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;
        /// <summary>
        /// The symbol whose QuotesChanged is currently hooked; null when the context holds no
        /// symbol.
        /// </summary>
        private ISymbol _symbol;

        /// <summary>
        /// The validator passed to the base is built from the same symbol context, so it sees the
        /// same symbol as this view model.
        /// </summary>
        public CreateOrderMarketRangeViewModel(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            ISizeContext sizeContext,
            MarketRangeViewModelMemento memento,
            ISymbolMarketRangeViewModelValidatorFactory symbolMarketRangeViewModelValidatorFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(memento, symbolMarketRangeViewModelValidatorFactory.Create(symbolContext), validationAdapterFactory, mobileRelayCommandFactory)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;

            // Attach before subscribing so the initial symbol is hooked even though no change
            // event has fired yet.
            AttachSymbol();
            _symbolContext.ValueChanged += OnSymbolChanged;
            _tradeSideContext.ValueChanged += OnSpotPriceChanged;
        }

        public Quote? SpotPrice
        {
            get
            {
                if (_symbol == null)
                    return null;

                // Buy reads Ask; any other side reads Bid.
                return _tradeSideContext.Value == TradeSide.Buy ? _symbol.Ask : _symbol.Bid;
            }
        }

        /// <summary>
        /// A range can be set only while the chosen side is quoted.
        /// </summary>
        public override bool IsAvailable => SpotPrice.HasValue;

        public override decimal MaxValue
        {
            get
            {
                Quote? spotPrice = SpotPrice;
                // Expresses the price as a whole number of pips: for 1.23456 with PipPosition 4 it
                // gives 1.23456 × 10000 = 12345.6, truncated to 12345. Without a spot price the
                // upper bound becomes decimal.MaxValue, leaving only the minimum of zero.
                return spotPrice.HasValue
                    ? decimal.Truncate(spotPrice.Value.Value * (decimal)Math.Pow(10, spotPrice.Value.DigitsInfo.PipPosition))
                    : decimal.MaxValue;
            }
        }

        public override decimal MinValue => decimal.Zero;

        private void AttachSymbol()
        {
            _symbol = _symbolContext.Value;
            if (_symbol != null)
                _symbol.QuotesChanged += OnQuotesChanged;
        }

        private void DetachSymbol()
        {
            // The context may hold no symbol, so there may be nothing to unhook.
            if (_symbol != null)
                _symbol.QuotesChanged -= OnQuotesChanged;
            _symbol = null;
        }

        /// <summary>
        /// Detach before attach so handlers never stack on the new symbol or linger on the old one.
        /// </summary>
        private void OnSymbolChanged()
        {
            DetachSymbol();
            AttachSymbol();
            OnSpotPriceChanged();
        }

        /// <summary>
        /// Every quote type triggers a refresh, whichever side is selected.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType) => OnSpotPriceChanged();

        private void OnSpotPriceChanged()
        {
            RaisePropertyChanged(nameof(SpotPrice));
            RaisePropertyChanged(nameof(IsAvailable));
            RaisePropertyChanged(nameof(MaxValue));
            // Errors are refreshed because a lower MaxValue can make an already entered range
            // invalid without the user editing it.
            RefreshErrors();
        }

        public override void Dispose()
        {
            // The contexts are unhooked first, then the symbol, before the base cleanup.
            _symbolContext.ValueChanged -= OnSymbolChanged;
            _tradeSideContext.ValueChanged -= OnSpotPriceChanged;
            DetachSymbol();
            base.Dispose();
        }
    }
}
