/*
 * Creates a row from a symbol, a selection mode and the parent tree; the symbol, the parent and
 * the result are NotNull.
 */
using JetBrains.Annotations;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface ILightSymbolViewModelFactory
    {
        [NotNull]
        ILightSymbolViewModel Create( [NotNull] ILightSymbol symbol, SymbolSelection symbolSelection, [NotNull] IFindAndAddSymbolTreeViewModel parentViewModel );
    }
}
