/*
 * Creates a stop-loss editing view model from symbol, trade side, position and stop-loss contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModelFactory
    {
        IModifyPositionStopLossViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IPositionContext positionContext, IStopLossContext stopLossContext);
    }
}
