/*
 * Colours a protection by trade side: Buy gives PositiveAccent, and any other side gives
 * NegativeAccent.
 */
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Chart.Trades
{
    internal static class TradeSideExtensions
    {
        public static ProtectionColor ToProtectionColor(this TradeSide positionProtectionTradeSide)
        {
            if (positionProtectionTradeSide != TradeSide.Buy)
                return ProtectionColor.NegativeAccent;
            return ProtectionColor.PositiveAccent;
        }
    }
}
