/*
 * Economic event categories, numbered from 1. The default value, 0, matches no named category, so
 * an unset field holds an unnamed value.
 */
namespace Mobile.Domain.EconomicCalendar
{
    public enum EconomicEventType
    {
        InterestRates = 1,
        LiquidityAndBalance = 2,
        ConsumptionAndInflation = 3,
        IndustrialAndNonIndustrialActivity = 4,
        Government = 5,
        ConfidenceIndices = 6,
        Employment = 7,
        CentralBanks = 8,
        Holidays = 9,
    }
}
