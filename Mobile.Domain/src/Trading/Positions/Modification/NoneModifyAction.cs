using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// Nothing changes: the same side and the same size.
    /// </summary>
    public class NoneModifyAction : IModifyAction
    {
        public ModifyActionType ModifyActionType => ModifyActionType.EmptyResult;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            return position.TradeSide == tradeSide && desiredSize == position.Size && desiredSize.Value != decimal.Zero;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            // There is nothing to send.
            return null;
        }
    }
}
