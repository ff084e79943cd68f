/*
 * Implements the position profits interface without adding any members.
 */
namespace Mobile.Domain.Trade.Calculations
{
    public class PositionProfitsCalculationService : IPositionProfitsCalculationService
    {
    }
}
