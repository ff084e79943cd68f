/*
 * Creates a position context view model from a position context.
 */
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionContextViewModelFactory
    {
        IPositionContextViewModel Create(IPositionContext positionContext);
    }
}
