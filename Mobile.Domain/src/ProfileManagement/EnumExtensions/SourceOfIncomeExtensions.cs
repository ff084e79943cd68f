/*
 * Maps SourceOfIncome values to MobileStrings labels. Five sources are handled and any other value
 * throws.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class SourceOfIncomeExtensions
    {
        public static string ToText(this SourceOfIncome sourceOfIncome)
        {
            switch (sourceOfIncome)
            {
                case SourceOfIncome.BenefitsBorrowing:
                    return MobileStrings.ProfileManagement_BenefitsBorrowing;
                // Other returns the shared MobileStrings.Other, the same text
                // FinancialCommitments.Other shows.
                case SourceOfIncome.Other:
                    return MobileStrings.Other;
                case SourceOfIncome.SavingsInvestments:
                    return MobileStrings.ProfileManagement_SavingsInvestments;
                case SourceOfIncome.Employment:
                    return MobileStrings.ProfileManagement_Employment;
                case SourceOfIncome.Inheritance:    
                    return MobileStrings.ProfileManagement_Inheritance;
                // Reached only by a value matching none of the five members.
                default:
                    throw new ArgumentOutOfRangeException(nameof(sourceOfIncome), sourceOfIncome, null);
            };
        }
    }
}
