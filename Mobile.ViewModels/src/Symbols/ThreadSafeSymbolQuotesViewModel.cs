/*
 * Exposes a symbol's ask, bid, high, low, spread, quote presence and a bid/ask text as cached
 * calculated fields. The view model registers itself as a listener on the symbol's quote change
 * event. Each notification refreshes all fields and then raises QuotesChanged. Dispose removes the
 * listener.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using System;

namespace Mobile.ViewModels.Symbols
{
    public class ThreadSafeSymbolQuotesViewModel : ViewModel, IMobileSymbolQuotesViewModel, IQuotesChangedListener
    {
        private readonly ICalculatedField<Quote?> _ask;
        private readonly ICalculatedField<Quote?> _bid;
        private readonly ICalculatedField<string> _bidAskDescription;
        private readonly ICalculatedField<bool> _hasQuotes;
        private readonly ICalculatedField<Quote?> _high;
        private readonly ICalculatedField<Quote?> _low;
        private readonly ICalculatedField<decimal?> _spread;
        private readonly ISymbol _symbol;

        public ThreadSafeSymbolQuotesViewModel(ISymbol symbol)
        {
            _symbol = symbol;

            // Each field pairs a property name, taken with nameof, with a delegate that produces
            // its value.
            _ask = CalculatedFields.CreateCalculatedField<Quote>(this, nameof(Ask), () => _symbol.Ask);
            _bid = CalculatedFields.CreateCalculatedField<Quote>(this, nameof(Bid), () => _symbol.Bid);
            _high = CalculatedFields.CreateCalculatedField<Quote>(this, nameof(High), () => _symbol.High);
            _low = CalculatedFields.CreateCalculatedField<Quote>(this, nameof(Low), () => _symbol.Low);
            _hasQuotes = CalculatedFields.CreateCalculatedField(this, nameof(HasQuotes), () => _symbol.HasQuotes());
            _spread = CalculatedFields.CreateCalculatedField(this, nameof(Spread), CalculateSpread);
            // The description formats the Bid and Ask properties, which are the cached fields
            // rather than the symbol itself, so its text depends on those fields being refreshed
            // first.
            _bidAskDescription = CalculatedFields.CreateCalculatedField(this, nameof(BidAskDescription), () => string.Format(MobileStrings.Bid_0_Ask_1, Bid, Ask));

            _symbol.QuotesChangedEvent.AddListener(this, true);
        }

        #region Public Properties

        public event Action QuotesChanged;

        public event Action HasQuotesChanged;

        public Quote? Ask
        {
            get { return _ask.Value; }
        }

        public Quote? Bid
        {
            get { return _bid.Value; }
        }

        public decimal? Spread
        {
            get { return _spread.Value; }
        }

        public Quote? High
        {
            get { return _high.Value; }
        }

        public Quote? Low
        {
            get { return _low.Value; }
        }

        public bool HasQuotes
        {
            get { return _hasQuotes.Value; }
        }

        public string BidAskDescription
        {
            get { return _bidAskDescription.Value; }
        }
        #endregion

        #region IQuotesChangedListener implementation
        /// <summary>
        /// Both arguments are ignored: every change, whatever its flags, refreshes every field.
        /// </summary>
        public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
        {
            UpdateQuotes();
            // The event is raised only after all fields are refreshed, so handlers read one
            // consistent set of values.
            QuotesChanged.Raise();
        }
        #endregion

        #region Private Methods

        private void UpdateQuotes()
        {
            // Ask, bid and HasQuotes are refreshed before spread and the description, because those
            // two read the cached values.
            _ask.Refresh();
            _bid.Refresh();
            _hasQuotes.Refresh();
            _spread.Refresh();
            _high.Refresh();
            _low.Refresh();
            _bidAskDescription.Refresh();
        }

        private decimal? CalculateSpread()
        {
            // The result is null when there are no quotes or when either side is missing. For
            // example, ask 1.1002 and bid 1.1000 give a difference of 0.0002, which ToPips then
            // converts.
            if (!HasQuotes || !Ask.HasValue || !Bid.HasValue)
            {
                return null;
            }

            return (Ask.Value - Bid.Value).ToPips();
        }
        #endregion

        public void Dispose()
        {
            _symbol.QuotesChangedEvent.RemoveListener(this);
        }
    }
}
