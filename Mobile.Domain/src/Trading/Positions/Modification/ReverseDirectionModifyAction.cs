/*
 * A modify action for a request on the side opposite to the position's. It issues a market order
 * on the requested side, sized to cover the existing position plus the desired new size, through
 * the position market order command.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Positions.Modification
{
    public class ReverseDirectionModifyAction: IModifyAction
    {
        private readonly IModifyPositionCommandFactory _commandFactory;

        public ReverseDirectionModifyAction(IModifyPositionCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.Reverse;

        /// <summary>
        /// Any non-zero desired size on the other side matches; the desired size is not compared
        /// with the current size.
        /// </summary>
        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            return position.TradeSide != tradeSide 
                && desiredSize.Value != decimal.Zero;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            // For example, a 2-lot position with a desired 3 lots on the other side gives a 5-lot
            // order, enough to offset the 2 lots and leave 3 on the new side.
            var desiredSize = modifyActionParams.Position.Size + modifyActionParams.DesiredSize;

            return _commandFactory.PositionMarketOrderCommand(
                modifyActionParams.Position, 
                modifyActionParams.Method, 
                desiredSize, 
                modifyActionParams.TradeSide, 
                modifyActionParams.VwapCalculationMode, 
                modifyActionParams.CheckTolerance 
            );
        }
    }
}
