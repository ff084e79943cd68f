/*
 * Builds symbol selector rows and passes its status source factory to each one. It makes either a
 * normal row from a symbol or an unavailable row from a name alone.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus.Factories;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    public class SymbolSelectorItemViewModelFactory : ISymbolSelectorItemViewModelFactory
    {
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;

        public SymbolSelectorItemViewModelFactory(ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory)
        {
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
        }

        public ISymbolSelectorItemViewModel Create(ISymbol symbolModel)
        {
            // Each call makes a new row.
            return new SymbolSelectorItemViewModel(symbolModel, _symbolStatusValueSourceFactory);
        }

        /// <summary>
        /// This row receives only the name and the status factory, with no symbol object.
        /// </summary>
        public ISymbolSelectorItemViewModel CreateUnavailable(string symbolName)
        {
            return new SymbolSelectorUnavailableItemViewModel(symbolName, _symbolStatusValueSourceFactory);
        }
    }
}
