/*
 * Maps each AmountOfTrades value to its display string from MobileStrings and throws for any value
 * that the switch does not name.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class AmountOfTradesExtensions
    {
        public static string ToText(this AmountOfTrades amountOfTrades)
        {
            switch (amountOfTrades)
            {
                // Two of the four keys come from the ProfileManagement_ group rather than
                // AmountOfTrades_. Never shares its resource with PeriodOfExecution.Never, so the
                // two always show the same text.
                case AmountOfTrades.MoreThan40Times:
                    return MobileStrings.AmountOfTrades_MoreThan40Times;
                case AmountOfTrades.From20To30Times:
                    return MobileStrings.ProfileManagement_20To30Times;
                case AmountOfTrades.UpTo20Times:
                    return MobileStrings.AmountOfTrades_UpTo20Times;
                case AmountOfTrades.Never:
                    return MobileStrings.ProfileManagement_Never;
                default:
                    // Reached only by a value outside the four named members, such as an integer
                    // cast to the enum. The exception carries both the parameter name and the
                    // value.
                    throw new ArgumentOutOfRangeException(nameof(amountOfTrades), amountOfTrades, null);
            }
        }
    }
}
