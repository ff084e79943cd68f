/*
 * Net worth bands numbered 0 to 6.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum TotalEstimatedNetWorth
    {
        Range1,

        Range2,

        Range3,

        Range4,

        Range5,

        Range6,

        Range7
    }
}
