/*
 * Modification action that turns a request for size zero into a full close command.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// A zero size closes the position, whatever the side.
    /// </summary>
    public class CloseModifyAction : IModifyAction
    {
        private readonly IModifyPositionCommandFactory _commandFactory;

        public CloseModifyAction(IModifyPositionCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.Close;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            // Only the size value is checked; position and side are ignored, so a zero size
            // matches even when the opposite side is requested.
            return desiredSize.Value == decimal.Zero;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            // Desired size and side are not passed on; the close always covers the whole position.
            return _commandFactory.CreateClosePositionCommand(modifyActionParams.Position, modifyActionParams.Method, modifyActionParams.CheckTolerance, modifyActionParams.VwapCalculationMode);
        }
    }
}
