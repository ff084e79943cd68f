/*
 * Creates a new LightSymbolViewModel on every call, combining the symbol, the page's selection
 * mode and the parent page with the includable-symbol factory held here, so each row gets its own
 * instance.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public class LightSymbolViewModelFactory : ILightSymbolViewModelFactory
    {
        private readonly IIncludableSymbolViewModelFactory _includableSymbolViewModelFactory;

        public LightSymbolViewModelFactory(IIncludableSymbolViewModelFactory includableSymbolViewModelFactory)
        {
            _includableSymbolViewModelFactory = includableSymbolViewModelFactory;
        }

        public ILightSymbolViewModel Create(ILightSymbol symbol, SymbolSelection symbolSelection, IFindAndAddSymbolTreeViewModel parentViewModel)
        {
            return new LightSymbolViewModel(symbol, symbolSelection, parentViewModel, _includableSymbolViewModelFactory);
        }
    }
}
