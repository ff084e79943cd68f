/*
 * Looks up the Play services package once and caches the answer in a static field.
 */
using Android.Content.PM;

namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    /// <summary>Whether Google Play services are installed on the device; checked once.</summary>
    public static class GooglePlayServicesAvailabilityStaticService
    {
        private const string GooglePlayServicesPackageName = "com.google.android.gms";
        private static bool? _isAvailable;

        public static bool IsAvailable => _isAvailable ??= Check();

        private static bool Check()
        {
            try
            {
                // A missing package throws NameNotFoundException and gives false. A missing
                // context or package manager also gives false, and that false is cached as well.
                return ApplicationContext.Instance?.PackageManager?.GetPackageInfo(GooglePlayServicesPackageName, 0) != null;
            }
            catch (PackageManager.NameNotFoundException)
            {
                return false;
            }
        }
    }
}
