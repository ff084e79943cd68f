/*
 * Maps a symbol to the UI size kind it uses.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    public interface IUISizeKindProvider
    {
        UISizeKind GetSizeKind(ISymbol symbolModel);
    }
}
