/*
 * Inputs an action needs to build its command: the position, target size and side, method name,
 * VWAP mode and tolerance flag.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Positions.Modification
{
    public interface IModifyActionParams
    {
        IPosition Position { get; }
        Size DesiredSize { get; }
        TradeSide TradeSide { get; }
        string Method { get; }
        VwapCalculationMode VwapCalculationMode { get; }
        bool CheckTolerance { get; }
    }
}
