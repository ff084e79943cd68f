/*
 * Creates a stop loss or take profit protection for an open position, one object per call.
 */
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Protection
{
    public interface IPositionProtectionFactory
    {
        IPositionProtection CreateStopLossProtection(IPosition position);

        IPositionProtection CreateTakeProfitProtection(IPosition position);
    }
}
