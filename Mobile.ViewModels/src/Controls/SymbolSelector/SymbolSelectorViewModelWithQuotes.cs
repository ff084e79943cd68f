/*
 * Extends the symbol selector with a text showing the context symbol's bid and ask, each formatted
 * through a localized template and joined by "; ", with a dash for a missing quote. The text is a
 * calculated field refreshed whenever the context reports a quote change. It is exported per
 * parent fork under both selector interfaces, so consumers of either get this variant.
 */
using Core.Container.Attributes;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.PickerPage;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    [Export(InstanceKind.SharedPerParentFork, typeof(ISymbolSelectorViewModelWithQuotes), typeof(ISymbolSelectorViewModel))]
    public class SymbolSelectorViewModelWithQuotes :
        SymbolSelectorViewModel, ISymbolSelectorViewModelWithQuotes
    {
        /// <summary>
        /// Caches the bid and ask text until SymbolContextOnQuotesChanged asks for a refresh.
        /// </summary>
        private readonly ICalculatedField<string> _selectedSymbolQuotes;
        private readonly ISymbolContext _symbolContext;

        public SymbolSelectorViewModelWithQuotes(ISymbolSelectorItemViewModelFactory viewModelFactory,
            ISymbolContext symbolContext, IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IFactory<ISymbolContext, ISymbolSelectorSymbolsValueSource> symbolSelectorSymbolsValueSourceFactory)
            : base(viewModelFactory, symbolContext, pickerNavigationCommandFactory, brokerSpecificStringsProvider,
                symbolSelectorSymbolsValueSourceFactory)
        {
            _symbolContext = symbolContext;
            _symbolContext.QuotesChanged += SymbolContextOnQuotesChanged;

            _selectedSymbolQuotes =
                CalculatedFields.CreateCalculatedField(this, SymbolSelectorViewModelPropertyNames.SelectedSymbolQuotes, CalculateQuotesString);
        }


        public string SelectedSymbolQuotes => _selectedSymbolQuotes.Value;

        private string CalculateQuotesString()
        {
            // With no symbol in the context both quotes are null, giving a dash for bid and for
            // ask.
            var symbol = _symbolContext.Value;
            const string separator = "; ";

            return QuoteToString(MobileStrings.Bid_0, symbol?.Bid) + separator +
                   QuoteToString(MobileStrings.Ask_0, symbol?.Ask);
        }

        private static string QuoteToString(string template, Domain.Symbols.Quotes.Quote? quote)
        {
            // The template's single placeholder receives the formatted price, or the dash when the
            // quote is null.
            return string.Format(template, quote.GetFormattedPriceOrDefault(MobileStrings.Dash));
        }

        private void SymbolContextOnQuotesChanged(QuoteType quoteType)
        {
            // The quote type is ignored; any change rebuilds both the bid and ask parts.
            _selectedSymbolQuotes.Refresh();
        }

        public override void Dispose()
        {
            // The quote handler is detached before the base class tears down the list and the
            // value source.
            _symbolContext.QuotesChanged -= SymbolContextOnQuotesChanged;
            base.Dispose();
        }
    }
}
