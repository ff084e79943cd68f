/*
 * Builds the trade commands that modification actions send: a full close, a partial close of a
 * given size, or a market order on the position's symbol.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Trading.Positions.Modification
{
    public interface IModifyPositionCommandFactory
    {
        ITradeCommand CreateClosePositionCommand(IPosition position, string method, bool checkTolerance, VwapCalculationMode vwapCalculationMode);

        ITradeCommand CreatePartialClosePositionCommand(IPosition position, string method, Size sizeToClose, bool checkTolerance, VwapCalculationMode vwapCalculationMode);

        /// <summary>
        /// Unlike the close methods, this one takes the VWAP mode before the tolerance flag.
        /// </summary>
        ITradeCommand PositionMarketOrderCommand(IPosition position, string method, Size size, TradeSide tradeSide, VwapCalculationMode vwapCalculationMode, bool checkTolerance);
    }
}
