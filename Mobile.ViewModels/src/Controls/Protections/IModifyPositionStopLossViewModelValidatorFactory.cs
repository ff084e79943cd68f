/*
 * Creates a stop-loss validator bound to a symbol, a position and a trade side context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModelValidatorFactory
    {
        IModifyPositionStopLossViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext);
    }
}
