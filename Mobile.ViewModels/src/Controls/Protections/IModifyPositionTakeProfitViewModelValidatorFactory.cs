/*
 * Creates a take-profit validator for a symbol, a position and a trade side context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionTakeProfitViewModelValidatorFactory
    {
        IModifyPositionTakeProfitViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext, IContext<TradeSide> tradeSideContext);
    }
}
