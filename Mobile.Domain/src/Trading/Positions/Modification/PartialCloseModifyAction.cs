/*
 * A modify action that recognizes a request to shrink a position on the same side. It turns the
 * request into a partial-close command for the difference between the current size and the desired
 * size, passing along the method, tolerance check and VWAP mode unchanged.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Positions.Modification
{
    public class PartialCloseModifyAction: IModifyAction
    {
        private readonly IModifyPositionCommandFactory _commandFactory;

        public PartialCloseModifyAction(IModifyPositionCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.PartialClose;

        /// <summary>
        /// Matches only when the side is the same and the desired size is strictly smaller and not
        /// zero; a zero target does not match this action.
        /// </summary>
        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            return position.TradeSide == tradeSide 
                && desiredSize < position.Size 
                && desiredSize.Value != decimal.Zero;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            // The closed amount is the current size minus the desired size, for example 5 lots
            // with a desired 2 closes 3.
            var sizeToClose = modifyActionParams.Position.Size - modifyActionParams.DesiredSize;
            
            return _commandFactory.CreatePartialClosePositionCommand(modifyActionParams.Position, modifyActionParams.Method, sizeToClose, modifyActionParams.CheckTolerance, modifyActionParams.VwapCalculationMode);
        }
    }
}
