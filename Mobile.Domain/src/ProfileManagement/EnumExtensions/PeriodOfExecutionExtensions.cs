/*
 * Converts a PeriodOfExecution answer to its MobileStrings label and throws for values outside the
 * four members.
 */
using System;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;

namespace Mobile.Domain.ProfileManagement.EnumExtensions
{
    public static class PeriodOfExecutionExtensions
    {
        public static string ToText(this PeriodOfExecution periodOfExecution)
        {
            switch (periodOfExecution)
            {
                // Never reuses ProfileManagement_Never, the same resource that
                // AmountOfTrades.Never returns, so both answers show identical text.
                case PeriodOfExecution.Never:
                    return MobileStrings.ProfileManagement_Never;
                case PeriodOfExecution.InTheLast2Or3Years:
                    return MobileStrings.ProfileManagement_InTheLast2Or3Years;
                case PeriodOfExecution.InTheLastYear:
                    return MobileStrings.ProfileManagement_InTheLastYear;
                case PeriodOfExecution.MoreThan3YearsAgo:
                    return MobileStrings.ProfileManagement_MoreThan3YearsAgo;
                default:
                    throw new ArgumentOutOfRangeException(nameof(periodOfExecution), periodOfExecution, null);
            }
        }
    }
}
