/*
 * Maps an account creation reason to the lowercase label sent with analytic events: ManuallyByUser
 * becomes "manually", the automatic provisioning value becomes "automatically", and any other enum
 * value throws ArgumentOutOfRangeException.
 */
using System;
using Mobile.Domain.Account;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
    public static class AccountCreationReasonAnalyticExtensions
    {
        public static string ToAnalyticString(this AccountCreationReason reason)
        {
            switch (reason)
            {
                case AccountCreationReason.ManuallyByUser:
                    return "manually";
                case AccountCreationReason.AutomaticallyByCIdUserProvisioning:
                    return "automatically";
                default:
                    throw new ArgumentOutOfRangeException(nameof(reason), reason, null);
            }
        }
    }
}
