/*
 * Converts an ExpectedDeposit bracket to its MobileStrings label. It covers four brackets and
 * throws for any other value.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class ExpectedDepositExtensions
    {
        public static string ToText(this ExpectedDeposit expectedDeposit)
        {
            switch (expectedDeposit)
            {
                case ExpectedDeposit.Less10000Euro:
                    return MobileStrings.ProfileManagement_Less10000Euro;
                case ExpectedDeposit.Between10001To50000Euro:
                    return MobileStrings.ProfileManagement_Between10001And50000Euro;
                case ExpectedDeposit.Between50001To100000Euro:
                    return MobileStrings.ProfileManagement_Between50000And100000Euro;
                // Key names follow the member names only loosely; for example, MoreThan100001Euro
                // reads More100001Euro. When changing a bracket's text, locate it by the case
                // label rather than by the key.
                case ExpectedDeposit.MoreThan100001Euro:
                    return MobileStrings.ProfileManagement_More100001Euro;
                default:
                    throw new ArgumentOutOfRangeException(nameof(expectedDeposit), expectedDeposit, null);
            }
        }
    }
}
