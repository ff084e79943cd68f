/*
 * Wraps each request in its parameter object and hands the result to the trade command factory.
 * CheckTolerance is set through an initializer because the constructors don't take it. Full and
 * partial closes differ only by parameter type and share the same factory call.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Parameters;

namespace Mobile.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// Builds the close, partial close and same-position market order commands of a position modification from
    /// their parameters, through the trade command factory.
    /// </summary>
    public class ModifyPositionCommandFactory : IModifyPositionCommandFactory
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;

        public ModifyPositionCommandFactory(ITradeCommandFactory tradeCommandFactory)
        {
            _tradeCommandFactory = tradeCommandFactory;
        }

        public ITradeCommand CreateClosePositionCommand(IPosition position, string method, bool checkTolerance, VwapCalculationMode vwapCalculationMode)
        {
            var parameter = new ClosePositionParameter(position, method, vwapCalculationMode) { CheckTolerance = checkTolerance };
            return _tradeCommandFactory.ClosePositionCommand(parameter);
        }

        public ITradeCommand CreatePartialClosePositionCommand(IPosition position, string method, Size sizeToClose, bool checkTolerance, VwapCalculationMode vwapCalculationMode)
        {
            var parameter = new PartialClosePositionParameter(position, sizeToClose, method, vwapCalculationMode) { CheckTolerance = checkTolerance };
            // Uses the same factory method as a full close; the PartialClosePositionParameter
            // carrying sizeToClose is what makes the close partial.
            return _tradeCommandFactory.ClosePositionCommand(parameter);
        }

        public ITradeCommand PositionMarketOrderCommand(IPosition position, string method, Size size, TradeSide tradeSide, VwapCalculationMode vwapCalculationMode, bool checkTolerance)
        {
            // The symbol comes from the position, so the order always targets the position's
            // symbol. Size and side are used as given, not as a difference.
            var parameter = new PositionMarketOrderParameter(method, tradeSide, position.Symbol, size, position, vwapCalculationMode) { CheckTolerance = checkTolerance };
            return _tradeCommandFactory.CreateMarketOrderCommand(parameter);
        }
    }
}
