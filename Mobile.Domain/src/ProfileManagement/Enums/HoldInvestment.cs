/*
 * How long investments are held, from day trading (0) to over ten years (5).
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum HoldInvestment
    {
        ForDayTrading,

        LessThanAYear,

        Between1To3Years,

        Between3To5Years,

        Between5To10Years,

        MoreThan10Years
    }
}
