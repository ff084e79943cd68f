/*
 * Maps a FinancialCommitments value to a display label from MobileStrings. Values not listed throw
 * ArgumentOutOfRangeException.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class FinancialCommitmentsExtensions
    {
        public static string ToText(this FinancialCommitments financialCommitments)
        {
            switch (financialCommitments)
            {
                case FinancialCommitments.Loan:
                    return MobileStrings.ProfileManagement_Loan;
                case FinancialCommitments.MortgagePayments:
                    return MobileStrings.ProfileManagement_MortgagePayments;
                case FinancialCommitments.NoRegularFinancialCommitments:
                    return MobileStrings.ProfileManagement_NoRegularFinancialCommitments;
                // Other uses the shared MobileStrings.Other entry, the same one
                // SourceOfIncome.Other returns. Changing that resource therefore changes the label
                // in both places.
                case FinancialCommitments.Other:
                    return MobileStrings.Other;
                case FinancialCommitments.Rent:   
                    return MobileStrings.ProfileManagement_Rent;
                default:
                    throw new ArgumentOutOfRangeException(nameof(financialCommitments), financialCommitments, null);
            }
        }
    }
}
