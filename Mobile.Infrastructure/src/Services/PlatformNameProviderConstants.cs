/*
 * Fixed platform name strings, with one shared name and one each for Android and iOS.
 */
namespace Mobile.Infrastructure.Services
{
    public static class PlatformNameProviderConstants
    {
        public const string CommonName = "Mobile";
        public const string Android = "Android";
        public const string IOS = "iOS";
    }
}
