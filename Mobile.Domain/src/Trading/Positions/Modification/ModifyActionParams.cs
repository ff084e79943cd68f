using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// What the user asked for: the position, the size and side it should end up with, and where the request came from.
    /// </summary>
    public class ModifyActionParams : IModifyActionParams
    {
        public ModifyActionParams(IPosition position, Size desiredSize, TradeSide tradeSide, string method, VwapCalculationMode vwapCalculationMode)
        {
            Position = position;
            DesiredSize = desiredSize;
            TradeSide = tradeSide;
            Method = method;
            VwapCalculationMode = vwapCalculationMode;
        }

        public IPosition Position { get; }
        public Size DesiredSize { get; }
        public TradeSide TradeSide { get; }
        public string Method { get; }
        public VwapCalculationMode VwapCalculationMode { get; }
        public bool CheckTolerance { get; set; }
    }
}
