/*
 * Maps login and authentication methods to the lowercase channel names used in analytics.
 * FromLoginMethod folds several login methods into shared names, while FromAuthMethod maps each
 * listed value to its own name. Any value not listed throws ArgumentOutOfRangeException, so a new
 * enum member must be added here before it can be reported.
 */
using Core.Container.Attributes;
using System;
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Analytic.Monitors.Identification
{
    [Export(InstanceKind.SingleInstance, typeof(IAnalyticsAuthenticationChannelTranslator))]
    public class AnalyticsAuthenticationChannelTranslator : IAnalyticsAuthenticationChannelTranslator
    {
        public string FromLoginMethod(CIdLoginMethod loginMethod)
        {
            switch (loginMethod)
            {
                // Credentials and Email both report "email", so analytics cannot tell them apart.
                case CIdLoginMethod.Credentials:
                case CIdLoginMethod.Email:
                    return "email";
                // ActiveToken and Token both report "token".
                case CIdLoginMethod.ActiveToken:
                case CIdLoginMethod.Token:
                    return "token";
                case CIdLoginMethod.Facebook:
                    return "facebook";
                case CIdLoginMethod.Google:
                    return "google";
                case CIdLoginMethod.Apple:
                    return "apple";
                case CIdLoginMethod.OAuth:
                    return "oauth";
                default:
                    // The exception carries the unmatched value so it can be diagnosed.
                    throw new ArgumentOutOfRangeException(nameof(loginMethod), loginMethod, null);
            }
        }

        public string FromAuthMethod(CIdAuthMethod authMethod)
        {
            switch (authMethod)
            {
                case CIdAuthMethod.Email:
                    return "email";
                case CIdAuthMethod.Facebook:
                    return "facebook";
                case CIdAuthMethod.Google:
                    return "google";
                case CIdAuthMethod.Apple:
                    return "apple";
                case CIdAuthMethod.OAuth:
                    return "oauth";
                default:
                    throw new ArgumentOutOfRangeException(nameof(authMethod), authMethod, null);
            }
        }
    }
}
