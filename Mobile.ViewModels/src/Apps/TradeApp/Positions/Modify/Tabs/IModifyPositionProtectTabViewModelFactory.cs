/*
 * Declares a factory for the protect tab. It takes the close-screen service, the position, trade
 * side and symbol contexts, and the symbol info and position context view models, but no size
 * context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionProtectTabViewModelFactory
    {
        IModifyPositionProtectTabViewModel Create(ICloseScreenService closeScreenService, IPositionContext positionContext, IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISymbolInfoContextViewModel symbolInfoContextViewModel, IPositionContextViewModel positionContextViewModel);
    }
}
