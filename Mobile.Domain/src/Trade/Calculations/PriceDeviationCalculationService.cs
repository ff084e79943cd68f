/*
 * Implements the price deviation interface without adding any members.
 */
namespace Mobile.Domain.Trade.Calculations
{
    public class PriceDeviationCalculationService : IPriceDeviationCalculationService
    {
    }
}
