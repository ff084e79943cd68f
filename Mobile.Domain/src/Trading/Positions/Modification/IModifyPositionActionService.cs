/*
 * Chooses the modification action for a position, a desired size and a side.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Positions.Modification
{
    public interface IModifyPositionActionService
    {
        IModifyAction GetModifyAction(IPosition position, Size desiredSize, TradeSide tradeSide);
    }
}
