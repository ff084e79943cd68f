/*
 * Opens the store page given by the build configuration's market URL in an external activity.
 * TryGoToStore parses the URL and builds a view intent marked as a new task. When Google Play
 * Services are available and the store app is installed, it pins the intent to that app. It starts
 * the activity only if at least one activity can resolve the intent. Every failure is logged and
 * ends the call without throwing. Requests for the rating page take this same path.
 */
using System;
using Android.Content;
using Android.Net;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Infrastructure.GooglePlayServices;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidPlatformStoreService : IPlatformStoreService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidPlatformStoreService));
        /// <summary>
        /// Package name of the Google Play Store app, used to pin the intent to the store app.
        /// </summary>
        private const string GooglePlayStorePackageName = "com.android.vending";
        private readonly IBuildConfiguration _buildConfiguration;

        public DroidPlatformStoreService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public void TryGoToStore()
        {
            var marketUrl = _buildConfiguration.MarketUrl;
            if (marketUrl == null)
            {
                _logger.DevError("Market URL is not set");
                return;
            }

            var marketUri = Uri.Parse(marketUrl);
            if (marketUri == null)
            {
                _logger.DevError("Failed to parse market URL");
                return;
            }

            var intent = new Intent(Intent.ActionView, marketUri);
            // NewTask is required because the activity is started from the application context
            // rather than from an Activity.
            intent.SetFlags(ActivityFlags.NewTask);

            // GetPackageInfo throws when the store package is missing. Any such failure is logged
            // at Info level and leaves the intent unpinned, so whatever app handles the URL, such
            // as a browser, can still open it.
            try
            {
                if (GooglePlayServicesAvailabilityStaticService.IsAvailable)
                {
                    var packageManager = Android.App.Application.Context.PackageManager;
                    if (packageManager?.GetPackageInfo(GooglePlayStorePackageName, 0) != null)
                    {
                        intent.SetPackage(GooglePlayStorePackageName);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Info(ex);
            }

            // Checking for a resolving activity first keeps StartActivity from failing when no
            // installed app handles the URL.
            if (!CanStartActivity(intent))
            {
                _logger.DevError("Failed to start activity");
                return;
            }

            StartActivity(intent);
        }

        public void TryGoToApplicationRatingPage() => TryGoToStore();

        private static bool CanStartActivity(Intent intent)
        {
            var packageManager = Android.App.Application.Context.PackageManager;
            if (packageManager == null)
            {
                return false;
            }

            return packageManager.QueryIntentActivities(intent, 0).Count > 0;
        }

        private static void StartActivity(Intent intent)
        {
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
