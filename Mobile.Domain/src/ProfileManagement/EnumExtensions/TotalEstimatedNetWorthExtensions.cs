/*
 * Produces a fixed euro label for each TotalEstimatedNetWorth range. The labels are string
 * literals rather than MobileStrings lookups, and any value not listed throws.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class TotalEstimatedNetWorthExtensions
    {
        public static string ToText(this TotalEstimatedNetWorth totalEstimatedNetWorth)
        {
            switch (totalEstimatedNetWorth)
            {
                // Unlike AnnualIncome, where Range7 carries the top bracket, here ">EUR 100 001"
                // belongs to Range4. The middle labels also repeat "EUR" on both bounds.
                case TotalEstimatedNetWorth.Range1:
                    return "<EUR 10 000";
                case TotalEstimatedNetWorth.Range2:
                    return "EUR 10 001 - EUR 50 000";
                case TotalEstimatedNetWorth.Range3:
                    return "EUR 50 001 - EUR 100 000";
                case TotalEstimatedNetWorth.Range4:
                    return ">EUR 100 001";
                case TotalEstimatedNetWorth.Range5:
                    // Range5 to Range7 return an empty string rather than throwing. The wrapper
                    // also scores these three ranges 0.
                    return "";
                case TotalEstimatedNetWorth.Range6:
                    return "";
                case TotalEstimatedNetWorth.Range7:
                    return "";
                default:
                    throw new ArgumentOutOfRangeException(nameof(totalEstimatedNetWorth), totalEstimatedNetWorth, null);
            }
        }
    }
}
