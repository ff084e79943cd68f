/*
 * Free margin is equity minus used margin, so it turns negative when margin exceeds equity.
 */
namespace Mobile.Domain.Trade.Calculations
{
    public class MarginCalculationService : IMarginCalculationService
    {
        public decimal CalculateFreeMargin(decimal equity, decimal margin)
        {
            return equity - margin;
        }
    }
}
