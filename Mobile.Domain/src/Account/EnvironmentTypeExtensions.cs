/*
 * Converts an environment type to localized, capitalized or lowercase text.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Account
{
    public static class EnvironmentTypeExtensions
    {
        /// <summary>
        /// Each method tests only for Demo, so every other environment value maps to the Live text.
        /// </summary>
        public static string ToLocalizedString(this EnvironmentType environmentType)
        {
            return (environmentType == EnvironmentType.Demo) ? MobileStrings.Demo : MobileStrings.Live;
        }

        public static string ToNonLocalizedString(this EnvironmentType environmentType)
        {
            return (environmentType == EnvironmentType.Demo) ? "Demo" : "Live";
        }

        public static string ToLowercaseNotLocalizedString(this EnvironmentType environmentType)
        {
            return (environmentType == EnvironmentType.Demo) ? "demo" : "live";
        }
    }
}
