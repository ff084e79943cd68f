/*
 * Uses the settings held by its base and, when enabled, turns the pips value into a relative
 * take-profit protection; otherwise it returns null.
 */
using Mobile.Domain.Protection;

namespace Mobile.Domain.Context
{
    public sealed class TakeProfitContext : ProtectionContextBase, ITakeProfitContext
    {
        public TakeProfitContext(IPriceCalculationService priceCalculationService)
            : base(priceCalculationService)
        {
        }
        
        public TakeProfitProtection? CreateProtection() =>
            IsEnabled ? TakeProfitProtection.FromRelativeTakeProfit(PipsValue) : (TakeProfitProtection?) null;
    }
}
