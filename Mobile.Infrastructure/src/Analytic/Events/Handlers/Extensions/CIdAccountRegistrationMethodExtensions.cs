/*
 * Turns a registration method into its lowercase analytic label, one of "email", "facebook",
 * "google" or "apple". Any other value, including an enum member that has no case here, throws
 * ArgumentOutOfRangeException, so supporting a new method means adding a case.
 */
using System;
using Mobile.Domain.CId;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
    public static class CIdAccountRegistrationMethodExtensions
    {
        public static string ToAnalyticString(this CIdAccountRegistrationMethod registrationMethod)
        {
            switch (registrationMethod)
            {
                case CIdAccountRegistrationMethod.Email:
                    return "email";
                case CIdAccountRegistrationMethod.Facebook:
                    return "facebook";
                case CIdAccountRegistrationMethod.Google:
                    return "google";
                case CIdAccountRegistrationMethod.Apple:
                    return "apple";
                default:
                    throw new ArgumentOutOfRangeException(nameof(registrationMethod), registrationMethod, null);
            }
        }
    }
}
