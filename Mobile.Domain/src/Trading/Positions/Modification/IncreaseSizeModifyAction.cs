/*
 * Modification action that grows a position on its existing side by ordering only the extra size.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;

namespace Mobile.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// A larger size on the same side adds the difference with a market order.
    /// </summary>
    public class IncreaseSizeModifyAction : IModifyAction
    {
        private readonly IModifyPositionCommandFactory _commandFactory;

        public IncreaseSizeModifyAction(IModifyPositionCommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.Add;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            // Needs the same side and a strictly larger size. For example, a Buy of 10 000 with a
            // desired Buy of 15 000 matches, while an equal size or the opposite side does not.
            return position.TradeSide == tradeSide && desiredSize > position.Size;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            // Orders the difference on the requested side, which here equals the position's side;
            // in the example that is 15 000 − 10 000 = 5 000.
            return _commandFactory.PositionMarketOrderCommand(modifyActionParams.Position, modifyActionParams.Method, modifyActionParams.DesiredSize - modifyActionParams.Position.Size, modifyActionParams.TradeSide, modifyActionParams.VwapCalculationMode, modifyActionParams.CheckTolerance);
        }
    }
}
