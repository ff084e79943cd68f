using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// One way to change a position towards a desired size and side (close, reduce, add, reverse).
    /// </summary>
    public interface IModifyAction
    {
        ModifyActionType ModifyActionType { get; }

        bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide);

        ITradeCommand CreateCommand(IModifyActionParams modifyActionParams);
    }
}
