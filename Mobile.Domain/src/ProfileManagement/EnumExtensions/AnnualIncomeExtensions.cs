/*
 * Turns an AnnualIncome range into a fixed euro label. Although the method is named
 * ToLocalizedString, the labels are string literals rather than MobileStrings lookups, and any
 * value not listed throws.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class AnnualIncomeExtensions
    {
        public static string ToLocalizedString(this AnnualIncome annualIncome)
        {
            switch (annualIncome)
            {
                case AnnualIncome.Range1:
                    return "<EUR 10 000";
                case AnnualIncome.Range2:
                    return "EUR 10 001 - 50 000";
                case AnnualIncome.Range3:
                    return "EUR 50 001 - 100 000";
                case AnnualIncome.Range4:
                    // Range4, Range5 and Range6 return an empty string. So only Range1 to Range3
                    // and Range7 produce a visible label, and none of the named ranges throws.
                    return "";
                case AnnualIncome.Range5:
                    return "";
                case AnnualIncome.Range6:
                    return "";
                case AnnualIncome.Range7:
                    return ">EUR 100 001";
                default:
                    throw new ArgumentOutOfRangeException(nameof(annualIncome), annualIncome, null);
            }
        }
    }
}
