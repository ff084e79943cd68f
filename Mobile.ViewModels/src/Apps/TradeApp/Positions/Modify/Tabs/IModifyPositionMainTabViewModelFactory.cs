/*
 * Declares a factory for the main modify tab. It wires the tab to the position, symbol and size
 * contexts, a trade side context, the close-screen service, and the symbol info and position
 * context view models.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionMainTabViewModelFactory
    {
        IModifyPositionMainTabViewModel Create(IPositionContext positionContext, ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext, ICloseScreenService closeScreenService, ISymbolInfoContextViewModel symbolInfoContextViewModel, IPositionContextViewModel positionContextViewMode);
    }
}
