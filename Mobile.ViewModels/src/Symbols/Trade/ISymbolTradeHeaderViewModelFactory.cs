/*
 * Builds a trade header from symbol and size contexts plus the favorite and status button states.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Mobile.Domain.Context;

    public interface ISymbolTradeHeaderViewModelFactory
    {
        ISymbolTradeHeaderViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus);
    }
}
