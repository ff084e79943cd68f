/*
 * Turns a live flag into the localized word for a live or demo account.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Domain.Extensions
{
    public static class EnvironmentLocalizationExtensions
    {
        public static string IsLiveToLocalizedDemoOrLive(this bool isLive)
        {
            return isLive ? MobileStrings.Live : MobileStrings.Demo;
        }
    }
}
