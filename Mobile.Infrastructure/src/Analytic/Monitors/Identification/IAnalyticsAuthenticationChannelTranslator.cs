/*
 * Declares two conversions into analytics channel strings, one from a login method value and one
 * from an auth method value.
 */
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Analytic.Monitors.Identification
{
    public interface IAnalyticsAuthenticationChannelTranslator
    {
        string FromLoginMethod(CIdLoginMethod eventArgsLoginMethod);
        string FromAuthMethod(CIdAuthMethod eventArgsAuthMethod);
    }
}
