/*
 * Creates a take-profit editing view model from symbol, trade side, position and take-profit
 * contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionTakeProfitViewModelFactory
    {
        IModifyPositionTakeProfitViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IPositionContext positionContext, ITakeProfitContext takeProfitContext);
    }
}
