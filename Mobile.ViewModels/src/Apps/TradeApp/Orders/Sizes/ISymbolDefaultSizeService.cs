/*
 * Reads and stores default order sizes per symbol and size group; the tutorial default has its own
 * getter.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    public interface ISymbolDefaultSizeService
    {
        Size GetDefaultSize( ISymbol symbolModel, DefaultOrderSizeGroup group);
        Size GetDefaultSizeForTutorial(ISymbol symbolModel);
        void SetDefaultSize(ISymbol symbolModel, DefaultOrderSizeGroup group, Size size);
    }
}
