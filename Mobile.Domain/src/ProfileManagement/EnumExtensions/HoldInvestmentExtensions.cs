/*
 * Translates a HoldInvestment period into its label, using one HoldInvestment_ resource key per
 * member. Any value not listed throws.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class HoldInvestmentExtensions
    {
        public static string ToText(this HoldInvestment holdInvestment)
        {
            switch (holdInvestment)
            {
                // The cases are not in period order: ForDayTrading and LessThanAYear come after
                // the longer periods. Matching is by value, so the order of the cases has no
                // effect.
                case HoldInvestment.Between1To3Years:
                    return MobileStrings.HoldInvestment_Between1To3Years;
                case HoldInvestment.Between3To5Years:
                    return MobileStrings.HoldInvestment_Between3To5Years;
                case HoldInvestment.Between5To10Years:
                    return MobileStrings.HoldInvestment_Between5To10Years;
                case HoldInvestment.ForDayTrading:
                    return MobileStrings.HoldInvestment_ForDayTrading;
                case HoldInvestment.MoreThan10Years:
                    return MobileStrings.HoldInvestment_MoreThan10Years;
                case HoldInvestment.LessThanAYear:
                    return MobileStrings.HoldInvestment_LessThanAYear;
                // Reached by any value outside the six members, and reports that value together
                // with the parameter name.
                default:
                    throw new ArgumentOutOfRangeException(nameof(holdInvestment), holdInvestment, null);
            }
        }
    }
}
